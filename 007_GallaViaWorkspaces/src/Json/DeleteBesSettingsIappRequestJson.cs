/*
 * Names, by UUID, the BES settings entry that a delete request targets.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DeleteBesSettingsIappRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "besSettingsUUID")]
        public string BesSettingsUUID { get; set; }
    }
}
