/*
 * Points at one document in a recycle-bin workspace by document GUID. The room is named by GUID
 * and by an optional numeric id.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadSingleRecycleBinWorkspaceDocumentJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }
    }
}
