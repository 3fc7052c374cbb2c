/*
 * Request body for looking up documents by their external IDs within an optional external
 * repository type.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentDalmedexIdsGetJson : BaseJson
    {
        /// <summary>
        /// This is a HashSet, so repeated externalIds in the JSON collapse into one entry.
        /// </summary>
        [JsonProperty(PropertyName = "externalIds")]
        public HashSet<string> ExternalIds { get; set; }

        [JsonProperty(PropertyName = "externalRepository")]
        public ExternalRepositoryType? ExternalRepository { get; set; }

        /// <summary>
        /// Defaults to false when the key is absent; an explicit JSON null still sets it to null.
        /// </summary>
        [JsonProperty(PropertyName = "includeDeleted")]
        public bool? IncludeDeleted { get; set; } = false;
    }
}
