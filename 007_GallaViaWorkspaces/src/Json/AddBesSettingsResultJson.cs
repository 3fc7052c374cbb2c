/*
 * Result holding the UUID string of the settings entry that was added.
 */
namespace GallaVia.Workspaces.Json
{
    public class AddBesSettingsResultJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "besSettingsUUID")]
        public string BesSettingsUUID { get; set; }
    }
}
