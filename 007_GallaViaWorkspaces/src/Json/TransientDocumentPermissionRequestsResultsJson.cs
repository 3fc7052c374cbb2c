/*
 * Maps one document together with the permission requests waiting on it. It carries the document's
 * path, folder path, name, content type, room name and workspace UUID, plus the list of requests.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentPermissionRequestsResultsJson : BaseJson {
        /// <summary>
        /// The list starts empty, so a document with no requests gives an empty list under default
        /// settings, not null.
        /// </summary>
        public TransientDocumentPermissionRequestsResultsJson() {
            PermissionRequests = new List<TransientDocumentPendingPermissionRequestJson>();
        }

        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }

        [JsonProperty(PropertyName = "roomName")]
        public string RoomName { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        /// <summary>
        /// A List keeps order and duplicates as they appear in the payload.
        /// </summary>
        [JsonProperty(PropertyName = "permissionRequests")]
        public List<TransientDocumentPendingPermissionRequestJson> PermissionRequests { get; set; }
    }
}
