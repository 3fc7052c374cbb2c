/*
 * Request body that pairs an authentication method name with a single user address. Both are plain
 * strings with no default.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ResetUserPasswordJson : BaseJson
    {
        [JsonProperty(PropertyName = "authenticationMethod")]
        public string AuthenticationMethod { get; set; }

        [JsonProperty(PropertyName = "usersAddress")]
        public string UsersAddress { get; set; }
    }
}
