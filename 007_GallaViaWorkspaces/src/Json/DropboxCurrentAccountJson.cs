using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    // ReSharper disable InconsistentNaming
    /// <summary>
    /// Json that provides parameter for the GET:/dropbox/get_current_account endpoint.
    /// </summary>
    public class DropboxCurrentAccountJson : BaseJson
    {
        /// <summary>
        /// Maps the Dropbox current account reply; nested objects are deserialized into the root
        /// info and name types.
        /// </summary>
        [JsonProperty(PropertyName = "account_id")]
        public string Account_id { get; set; }

        /// <summary>
        /// Null when the reply has no root_info object.
        /// </summary>
        [JsonProperty(PropertyName = "root_info")]
        public DropboxRootInfoJson Root_info { get; set; }

        [JsonProperty(PropertyName = "name")]
        public DropboxAccountNameJson Name { get; set; }
    }
    // ReSharper restore InconsistentNaming
}
