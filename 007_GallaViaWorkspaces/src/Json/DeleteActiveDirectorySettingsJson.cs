/*
 * Names, by UUID, the Active Directory settings entry that a delete request targets.
 */
using Newtonsoft.Json;
namespace GallaVia.Workspaces.Json
{
    public class DeleteActiveDirectorySettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "settingsUUID")]
        public string SettingsUUID { get; set; }
    }
}
