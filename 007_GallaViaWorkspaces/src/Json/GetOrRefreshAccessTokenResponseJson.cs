using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.GetOrRefreshAccessTokenV30 (GET /authentication/token): an OAuth 2.0 access
    /// token, with the refresh token and lifetime that come with it.
    /// </summary>
    public class GetOrRefreshAccessTokenResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty(PropertyName = "expires_in")]
        public int? ExpiresIn { get; set; }
    }
}
