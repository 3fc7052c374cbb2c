/*
 * Maps one folder together with the permission requests waiting on it. It carries the folder's
 * path, name, room name, room UUID and room creation date, plus the list of requests.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientFolderPermissionRequestsResultsJson : BaseJson {
        /// <summary>
        /// The list starts empty, so a folder with no requests gives an empty list, not null,
        /// unless the payload sends null.
        /// </summary>
        public TransientFolderPermissionRequestsResultsJson() {
            PermissionRequests = new List<TransientFolderPendingPermissionRequestJson>();
        }

        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }

        /// <summary>
        /// Nullable, so a missing date stays null rather than DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "roomCreationDate")]
        public DateTime? RoomCreationDate { get; set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "roomUuid")]
        public string RoomUuid { get; set; }

        [JsonProperty(PropertyName = "folderName")]
        public string FolderName { get; set; }

        [JsonProperty(PropertyName = "roomName")]
        public string RoomName { get; set; }

        /// <summary>
        /// A List keeps order and duplicates as the payload sends them.
        /// </summary>
        [JsonProperty(PropertyName = "permissionRequests")]
        public List<TransientFolderPendingPermissionRequestJson> PermissionRequests { get; set; }
    }
}
