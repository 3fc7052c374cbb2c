using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents a single data entity to be attached to an SDK object. The value of each item is a string and it can contain complex data such as JSON object.
    /// </summary>
    public class ExternalDataItemJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the data item internal value.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the data item key.
        /// </summary>
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
    }
}
