/*
 * Names a workspace by GUID and lists the folder paths to delete in it. Unlike the
 * documents-and-folders variant, the path set here is null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DeleteTransientFoldersJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.WORKSPACE_GUID)]
        public string WorkspaceGuid { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.FOLDER_PATHS)]
        public HashSet<string> FolderPaths { get; set; }
    }
}
