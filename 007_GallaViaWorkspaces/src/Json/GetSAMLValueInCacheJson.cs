using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// POST /getSAMLValueInCache/v1.0
    /// </summary>
    public class GetSAMLValueInCacheJson : BaseJson
    {
        /// <summary>
        /// Name of the field that SAML data was saved in
        /// </summary>
        [JsonProperty(PropertyName = "fieldName")]
        public string FieldName { get; set; }
        /// <summary>
        /// Relay state used during SAML login
        /// </summary>
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
    }
}
