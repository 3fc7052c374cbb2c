/*
 * Carries a user email and a DevContent string, both null until assigned.
 */
namespace GallaVia.Workspaces.Json
{
    public class AuthenticationJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "userEmail")]
        public string UserEmail { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "devContent")]
        public string DevContent { get; set; }
    }
}
