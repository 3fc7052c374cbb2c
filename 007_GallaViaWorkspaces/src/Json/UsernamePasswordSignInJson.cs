using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.UsernamePasswordSignInV30 (POST /authentication/up/signin).
    /// </summary>
    public class UsernamePasswordSignInJson : BaseJson
    {
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }
    }
}
