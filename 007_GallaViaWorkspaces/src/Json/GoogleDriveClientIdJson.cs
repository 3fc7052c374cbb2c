/*
 * Body carrying a single client id string under clientId.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GoogleDriveClientIdJson : BaseJson
    {
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }
    }
}
