using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.UsernamePasswordChangePasswordV30 (POST /authentication/up/password/edit).
    /// </summary>
    public class UsernamePasswordChangePasswordResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
    }
}
