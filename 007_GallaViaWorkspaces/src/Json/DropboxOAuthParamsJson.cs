using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the GET: /v5/dropbox/init/{type} endpoint.
    /// </summary>
    public class DropboxOAuthParamsJson : BaseJson
    {
        /// <summary>
        /// The redirectUri (string - Mandatory)
        /// </summary>
        [JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { get; set; }
        
        /// <summary>
        /// The baseUrl (string - Optional)
        /// </summary>
        [JsonProperty(PropertyName = "baseUrl")]
        public string BaseUrl { get; set; }
        
        /// <summary>
        /// The clientId (string - Mandatory)
        /// </summary>
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }
    }
}
