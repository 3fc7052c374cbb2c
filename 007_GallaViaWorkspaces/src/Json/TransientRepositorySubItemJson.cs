/*
 * Maps one item in an external repository as a URL and an ID.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientRepositorySubItemJson : BaseJson {

        [JsonProperty(PropertyName = "repositoryItemUrl")]
        public string RepositoryItemUrl { get; set; }

        /// <summary>
        /// Kept as a string, so any ID format the repository uses passes through as is.
        /// </summary>
        [JsonProperty(PropertyName = "repositoryItemId")]
        public string RepositoryItemId { get; set; }
    }
}
