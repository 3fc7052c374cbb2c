/*
 * Names, by UUID, the SAML settings entry that a delete request targets.
 */
using Newtonsoft.Json;
namespace GallaVia.Workspaces.Json
{
    public class DeleteSAMLIdpSettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "samlSettingsUUID")]
        public string SamlSettingsUUID { get; set; }
    }
}
