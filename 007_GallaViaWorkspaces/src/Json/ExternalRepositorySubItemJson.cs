using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents a site or a group as a subfolder inside the root connection (External Sites)
    /// </summary>
    public class ExternalRepositorySubItemJson : BaseJson
    {
        /// <summary>
        /// Site or Group external identifier
        /// </summary>
        [JsonProperty(PropertyName = "repositoryItemId")]
        public string RepositoryItemId { get; set; }

        /// <summary>
        /// Site or Group Name
        /// </summary>
        [JsonProperty(PropertyName = "repositoryItemUrl")]
        public string RepositoryItemUrl { get; set; }
    }
}
