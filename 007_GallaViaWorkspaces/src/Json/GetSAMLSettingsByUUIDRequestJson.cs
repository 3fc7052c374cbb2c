using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// POST /getSAMLSettingsByUUID/v1.0
    /// </summary>
    public class GetSAMLSettingsByUUIDRequestJson : BaseJson
    {
        /// <summary>
        /// The samlSettingsUUID provided by the GetIdpId API
        /// </summary>
        [JsonProperty(PropertyName = "samlSettingsUUID")]
        public string SamlSettingsUUID { get; set; }
    }
}
