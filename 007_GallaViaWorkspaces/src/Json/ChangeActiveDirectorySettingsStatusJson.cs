/*
 * Identifies settings by uuid and carries ChangeStatus, which defaults to false when omitted.
 */
namespace GallaVia.Workspaces.Json
{
    public class ChangeActiveDirectorySettingsStatusJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "settingsUUID")]
        public string SettingsUUID { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "changeStatus")]
        public bool? ChangeStatus { get; set; } = false;
    }
}
