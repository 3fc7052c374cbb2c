/*
 * Groups one folder's pending permission requests with its path, name, uuid and id and its room's
 * name, id, creation date and workspace uuid.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class FolderPendingPermissionRequestsJson : BaseJson
    {
        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }

        [JsonProperty(PropertyName = "roomCreationDate")]
        public DateTime? RoomCreationDate { get; set; }

        [JsonProperty(PropertyName = "rootFolderUuid")]
        public string RootFolderUuid { get; set; }

        [JsonProperty(PropertyName = "folderName")]
        public string FolderName { get; set; }

        [JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; }

        /// <summary>
        /// The folder and room are identified both by nullable int ids and by uuid strings, which
        /// this class does not keep in step.
        /// </summary>
        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [JsonProperty(PropertyName = "roomName")]
        public string RoomName { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        /// <summary>
        /// Starts as an empty list, so a response without this key still yields zero requests
        /// rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "permissionRequests")]
        public List<FolderPendingPermissionRequestJson> PermissionRequests { get; set; } = new List<FolderPendingPermissionRequestJson>();
    }
}
