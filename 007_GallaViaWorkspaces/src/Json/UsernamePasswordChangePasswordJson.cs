using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.UsernamePasswordChangePasswordV30 (POST /authentication/up/password/edit).
    /// </summary>
    public class UsernamePasswordChangePasswordJson : BaseJson
    {
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "oldPassword")]
        public string OldPassword { get; set; }

        [JsonProperty(PropertyName = "newPassword")]
        public string NewPassword { get; set; }
    }
}
