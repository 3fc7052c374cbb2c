/*
 * Wraps a single external repository guid, serialized under the externalRepositoryGuid key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExternalRepositoryGuidJson : BaseJson
    {
        /// <summary>
        /// The external repository guid
        /// </summary>
        [JsonProperty(PropertyName = "externalRepositoryGuid")]
        public string ExternalRepositoryGuid { get; set; }
    }
}
