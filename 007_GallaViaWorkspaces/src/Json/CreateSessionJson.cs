using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Sessions.CreateV30 (POST /sessions/create): signs in with a password, or with a
    /// device id and no password.
    /// </summary>
    public class CreateSessionJson : BaseJson
    {
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "device")]
        public string Device { get; set; }
    }
}
