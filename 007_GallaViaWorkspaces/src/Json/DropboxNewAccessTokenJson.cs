using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    // ReSharper disable InconsistentNaming
    /// <summary>
    /// Json that provides parameter for the POST:/dropbox/auth/token endpoint.
    /// </summary>
    public class DropboxNewAccessTokenJson : BaseJson
    {
        /// <summary>
        /// The access_token (string - Mandatory)
        /// </summary>
        [JsonProperty(PropertyName = "access_token")]
        public string Access_token { get; set; }


        /// <summary>
        /// The uid (string - Mandatory)
        /// </summary>
        [JsonProperty(PropertyName = "uid")]
        public string Uid { get; set; }


        /// <summary>
        /// The account_id (string - Mandatory)
        /// </summary>
        [JsonProperty(PropertyName = "account_id")]
        public string Account_id { get; set; }


        // ReSharper disable once CommentTypo
        /// <summary>
        /// The token_type (string - Mandatory)
        /// </summary>
        [JsonProperty(PropertyName = "token_type")]
        public string Token_type { get; set; }
    }
    // ReSharper restore InconsistentNaming
}
