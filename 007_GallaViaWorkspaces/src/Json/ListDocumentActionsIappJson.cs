using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list document actions
    /// </summary>
    public class ListDocumentActionsIappJson : BaseJson
    {
        /// <param name="roomGuid">Workspace GUID</param>
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { set; get; }
        /// <param name="documentId">Document ID</param>
        [JsonProperty(PropertyName = "documentId")]
        public int? DocumentId { set; get; }
        /// <param name="from">Start date. ISO 8601 format</param>
        [JsonProperty(PropertyName = "from")]
        public DateTime? From { set; get; }
        /// <param name="to">End date. ISO 8601 format</param>
        [JsonProperty(PropertyName = "to")]
        public DateTime? To { set; get; }
        /// <param name="recordsLimit">How many actions to return. Default: 100</param>
        [JsonProperty(PropertyName = "recordsLimit")]
        public int? RecordsLimit { set; get; } = 100;
        /// <param name="documentPath">The document path. Integrator expected to send either this or documentId</param>
        [JsonProperty(PropertyName = "documentPath")]
        public string DocumentPath { set; get; }
        /// <param name="documentGuid">The document Guid. Integrator expected to send either this or documentId (BETA)</param>
        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { set; get; }
    }
}
