using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/room/{roomGuid}/download/{roomId} endpoint.
    /// It has to use Newtonsoft.Json for proper hashset serialization.
    /// </summary>
    public class DownloadWorkspaceDocumentsWithRecycleBinJson : BaseJson
    {
        /// <summary>
        /// The room guid (Mandatory if roomId is not specified) - updated by Advanced Bulk Operations Json
        /// </summary>
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        /// <summary>
        /// The room id - Deprecated (Mandatory if roomGuid is not specified) - updated by Advanced Bulk Operations Json
        /// </summary>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
        
        /// <summary>
        /// The set of documents guids or ids - updated by Advanced Bulk Operations Json
        /// </summary>
        [JsonProperty(PropertyName = "documentsGuids")]
        public HashSet<string> DocumentsGuids { get; set; } = new HashSet<string>();
        
        /// <summary>
        /// Indicates whether to force the go-ahead of the entire bulk if true or not if false (according to business logic) - updated by Advanced Bulk Operations Json
        /// </summary>
        [JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = true;
    }
}
