/*
 * Request body with the client ID, client secret, redirect URI and base URL of an integration's
 * settings, all as plain strings.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SetBoxSettingsIappRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { get; set; }

        [JsonProperty(PropertyName = "baseUrl")]
        public string BaseUrl { get; set; }

        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }

        [JsonProperty(PropertyName = "clientSecret")]
        public string ClientSecret { get; set; }
    }
}
