using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.CreateUsernamePasswordAccountV30 (POST /authentication/up/account/create).
    /// </summary>
    public class CreateUsernamePasswordJson : BaseJson
    {
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "fullName")]
        public string FullName { get; set; }
    }
}
