using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents the identifier in an external repository.
    /// Depending on the response type, the appropriate fields are filled.
    /// </summary>
    public class ExternalRepositoryIdResultJson : BaseJson
    {
        /// <summary>
        /// The external repository uuid
        /// </summary>
        [JsonProperty(PropertyName = "externalRepositoryUuid")]
        public string ExternalRepositoryUuid { get; set; }

        /// <summary>
        /// The external repository identifier.
        /// </summary>
        [JsonProperty(PropertyName = "externalId")]
        public string ExternalId { get; set; }

        /// <summary>
        /// the external repository type
        /// </summary>
        [JsonProperty(PropertyName = "externalRepository")]
        public ExternalRepositoryShowValue? ExternalRepository { get; set; }

        /// <summary>
        /// the external repository name
        /// </summary>
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }
    }
}
