using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.UsernamePasswordSignInV30 (POST /authentication/up/signin).
    /// </summary>
    public class UsernamePasswordSignInResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "accessToken")]
        public string AccessToken { get; set; }
    }
}
