/*
 * Maps one document id to its external ID; entries of this type fill the set in
 * DocumentDalmedexIdsResultJson.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocumentUuidToExternalIdJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalId")]
        public string ExternalId { get; set; }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
