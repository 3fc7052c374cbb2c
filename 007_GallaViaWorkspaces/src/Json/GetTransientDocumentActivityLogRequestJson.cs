/*
 * Paged query for activity on a document, identified by room GUID and document path and bounded by
 * an optional from/to date window.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class GetTransientDocumentActivityLogRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }
        [JsonProperty(PropertyName = "toDate")]
        public DateTime? ToDate { get; set; }
        [JsonProperty(PropertyName = "documentPath")]
        public string DocumentPath { get; set; }
        /// <summary>
        /// The initializers survive deserialization only when a key is absent. Omitting pageNumber,
        /// lastActionPerUser and pageSize yields 0, false and 100, while an explicit JSON null
        /// overrides them with null.
        /// </summary>
        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { get; set; } = 0;
        [JsonProperty(PropertyName = "lastActionPerUser")]
        public bool? LastActionPerUser { get; set; } = false;
        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { get; set; } = 100;
    }
}
