namespace GallaVia.Workspaces.Json
{
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for a single item of browsing data
    /// </summary>
    public class OrganizationBrowsingDataItemJson : BaseJson
    {
        /// <summary>
        /// Gets or sets Value of the item
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets Key of the item
        /// </summary>
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
    }
}
