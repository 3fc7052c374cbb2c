using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// External Repository identifiers object. Larger strings are converted to external repository uuid.
    /// </summary>
    public class ExternalRepositoryIdRequestJson : BaseJson
    {
        /// <summary>
        /// External Repository uuid
        /// </summary>
        [JsonProperty(PropertyName = "externalRepositoryUuid")]
        public string ExternalRepositoryUuid { get; set; }

        /// <summary>
        /// External Id
        /// </summary>
        [JsonProperty(PropertyName = "externalId")]
        public string ExternalId { get; set; }

        /// <summary>
        /// External Repository
        /// </summary>
        [JsonProperty(PropertyName = "externalRepository")]
        public ExternalRepositoryType? ExternalRepository { get; set; }
    }
}
