/*
 * Requests deletion of documents and folders in one workspace by path, along with the requesting
 * device type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class DeleteTransientDocumentsAndFoldersJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DEVICE_TYPE)]
        public DeviceType DeviceType { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.WORKSPACE_GUID)]
        public string WorkspaceGuid { get; set; }
        /// <summary>
        /// Document paths and folder paths sit in separate sets that start empty, so either kind
        /// may be left out and a repeated path counts once. The paths are passed on as given, with
        /// no format check here.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DOCUMENT_PATHS)]
        public HashSet<string> DocumentPaths { get; set; } = new HashSet<string>();
        [JsonProperty(PropertyName = WorkspacesSdkHelper.FOLDER_PATHS)]
        public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();
    }
}
