/*
 * Identifies a folder to delete, together with the device type that makes the request.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DeleteFolderJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DEVICE_TYPE)]
        public DeviceType DeviceType { get; set; }
        /// <summary>
        /// Path, GUID and numeric id are three separate ways to point at the folder. None of them
        /// is required here, and nothing here checks that they agree.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.PATH)]
        public string Path { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.FOLDER_GUID)]
        public string FolderGuid { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.FOLDER_ID)]
        public int? FolderId { get; set; }
    }
}
