/*
 * The result of a token status check, with two flags, tokenExpired and hasAccessToken, each false
 * until set.
 */
namespace GallaVia.Workspaces.Json
{
    public class CheckBoxAccessTokenResultJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "tokenExpired")]
        public bool? TokenExpired { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "hasAccessToken")]
        public bool? HasAccessToken { get; set; } = false;
    }
}
