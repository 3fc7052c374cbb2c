/*
 * Result body pairing document ids with external IDs. The set starts empty, so a response without
 * the key yields an empty set, not null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentDalmedexIdsResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentUuidsToExternalIds")]
        public HashSet<DocumentUuidToExternalIdJson> DocumentUuidsToExternalIds { get; set; } = new HashSet<DocumentUuidToExternalIdJson>();
    }
}
