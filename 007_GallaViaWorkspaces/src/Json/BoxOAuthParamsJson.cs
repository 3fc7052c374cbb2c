/*
 * OAuth parameters for Box: a redirect URI, a base URL and a client id, all strings that stay null
 * until set.
 */
namespace GallaVia.Workspaces.Json
{
    public class BoxOAuthParamsJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "baseUrl")]
        public string BaseUrl { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }
    }
}
