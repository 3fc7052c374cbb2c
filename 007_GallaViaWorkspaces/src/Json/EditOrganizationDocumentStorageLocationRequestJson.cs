/*
 * Carries a document storage location's id, name, default flag and storage details, and every
 * field starts as null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the
    /// PUT:/v5/organization/settings/storage/document/{documentStorageLocationId} endpoint.
    /// </summary>
    public class EditOrganizationDocumentStorageLocationRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "isDefault")]
        public bool? IsDefault { get; set; }
        
        /// <summary>
        /// Typed as a string, so structured details are sent as a JSON string value, not as a
        /// nested object.
        /// </summary>
        [JsonProperty(PropertyName = "storageDetails")]
        public string StorageDetails { get; set; }
        
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }
    }
}
