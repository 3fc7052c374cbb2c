using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    // ReSharper disable InconsistentNaming
    /// <summary>
    /// Json that provides parameter for the GET:/dropbox/get_current_account endpoint.
    /// </summary>
    public class DropboxRootInfoJson : BaseJson
    {
        /// <summary>
        /// Namespace ids and home path of the account root; all kept as strings as received.
        /// </summary>
        [JsonProperty(PropertyName = "home_namespace_id")]
        public string Home_namespace_id { get; set; }

        [JsonProperty(PropertyName = "home_path")]
        public string Home_path { get; set; }

        /// <summary>
        /// May differ from the home namespace id, so both are kept.
        /// </summary>
        [JsonProperty(PropertyName = "root_namespace_id")]
        public string Root_namespace_id { get; set; }
    }
    // ReSharper restore InconsistentNaming
}
