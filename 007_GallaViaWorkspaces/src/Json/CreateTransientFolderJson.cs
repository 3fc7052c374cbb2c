using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.CreateFolderV30 (POST /transient/workspace/folder/create).
    /// </summary>
    public class CreateTransientFolderJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "parentFolderGuid")]
        public string ParentFolderGuid { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
