/*
 * Requests deletion of documents and folders inside one workspace, which is given by GUID, along
 * with the requesting device type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class DeleteIManageDocumentsAndFoldersJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DEVICE_TYPE)]
        public DeviceType DeviceType { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.WORKSPACE_GUID)]
        public string WorkspaceGuid { get; set; }
        /// <summary>
        /// Folder item ids and document item ids go in separate sets that start empty. A request
        /// may carry only one kind, and a repeated id is kept once.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.FOLDER_ITEM_IDS)]
        public HashSet<string> FolderItemIds { get; set; } = new HashSet<string>();
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DOCUMENT_ITEM_IDS)]
        public HashSet<string> DocumentItemIds { get; set; } = new HashSet<string>();
    }
}
