using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.CreateFolderV30 (POST /imanage/workspace/folder/create).
    /// </summary>
    public class CreateIManageFolderJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "parentFolderGuid")]
        public string ParentFolderGuid { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
