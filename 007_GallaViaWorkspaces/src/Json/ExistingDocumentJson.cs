/*
 * Reports on a document that already exists: whether access is permitted, a suggested name, and
 * its version and document guids.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExistingDocumentJson : BaseJson
    {
        [JsonProperty(PropertyName = "permitted")]
        public bool? Permitted { get; set; }

        [JsonProperty(PropertyName = "suggestedName")]
        public string SuggestedName { get; set; }

        [JsonProperty(PropertyName = "versionGuid")]
        public string VersionGuid { get; set; }

        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }

        /// <summary>
        /// Only this flag has a default, false, so a response without it reads false rather than
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "lockedForUser")]
        public bool? LockedForUser { get; set; } = false;
        
    }
}
