/*
 * Request body with one user address and a URI string sent as
 * createAccountForUserForgotPasswordURI. Neither field has a default.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ResetUserPasswordViaAdminConsoleJson : BaseJson
    {
        [JsonProperty(PropertyName = "createAccountForUserForgotPasswordURI")]
        public string CreateAccountForUserForgotPasswordURI { get; set; }

        [JsonProperty(PropertyName = "usersAddress")]
        public string UsersAddress { get; set; }
    }
}
