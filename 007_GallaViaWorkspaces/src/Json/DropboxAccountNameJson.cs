using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    // ReSharper disable InconsistentNaming
    /// <summary>
    /// Json that provides parameter for the GET:/dropbox/get_current_account endpoint.
    /// </summary>
    public class DropboxAccountNameJson : BaseJson
    {
        /// <summary>
        /// Property names keep the snake_case JSON keys of the Dropbox account name object, hence
        /// the disabled naming inspection.
        /// </summary>
        [JsonProperty(PropertyName = "abbreviated_name")]
        public string Abbreviated_name { get; set; }

        [JsonProperty(PropertyName = "familiar_name")]
        public string Familiar_name { get; set; }

        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        [JsonProperty(PropertyName = "given_name")]
        public string Given_name { get; set; }

        /// <summary>
        /// The name form suited for showing to users, next to the split given and family names
        /// above.
        /// </summary>
        [JsonProperty(PropertyName = "display_name")]
        public string Display_name { get; set; }
    }
    // ReSharper restore InconsistentNaming
}
