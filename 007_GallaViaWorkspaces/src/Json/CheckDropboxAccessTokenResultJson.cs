/*
 * A single flag, false until set, telling whether a valid access token exists.
 */
namespace GallaVia.Workspaces.Json
{
    public class CheckDropboxAccessTokenResultJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "hasValidAccessToken")]
        public bool? HasValidAccessToken { get; set; } = false;
    }
}
