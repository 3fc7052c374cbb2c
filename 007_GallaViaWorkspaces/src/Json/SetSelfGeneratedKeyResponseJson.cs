/*
 * Response body returning the UUID assigned after a key is set.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SetSelfGeneratedKeyResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }
    }
}
