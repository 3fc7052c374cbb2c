using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.CreateUsernamePasswordAccountV30 (POST /authentication/up/account/create).
    /// </summary>
    public class CreateUsernamePasswordResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
    }
}
