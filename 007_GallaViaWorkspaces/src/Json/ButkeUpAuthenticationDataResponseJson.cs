/*
 * An authentication data response holding a client id, a code and an email, all null until set.
 */
namespace GallaVia.Workspaces.Json
{
    public class ButkeUpAuthenticationDataResponseJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
    }
}
