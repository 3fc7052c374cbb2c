/*
 * Extends EmailJson, so its JSON holds userEmail plus redirectUri.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EmailAndRedirectUriJson : EmailJson
    {
        [JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { get; set; }
    }
}
