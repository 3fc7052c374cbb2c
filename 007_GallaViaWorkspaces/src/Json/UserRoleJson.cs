/*
 * Wraps a single role string under the JSON key "role".
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserRoleJson : BaseJson
    {
        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }
    }
}
