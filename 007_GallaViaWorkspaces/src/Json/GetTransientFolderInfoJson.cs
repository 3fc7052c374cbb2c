/*
 * Request identifying a folder by path string within a workspace given by GUID.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetTransientFolderInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
    }
}
