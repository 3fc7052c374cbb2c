/*
 * Wraps a single userEmail value; EmailAndRedirectUriJson builds on it.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EmailJson : BaseJson
    {
        [JsonProperty(PropertyName = "userEmail")]
        public string UserEmail { get; set; }
    }
}
