using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// POST /getSAMLValueInCache/v1.0
    /// Response
    /// </summary>
    public class GetSAMLValueInCacheResponseJson : BaseJson
    {
        /// <summary>
        /// SAML data from cache
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
