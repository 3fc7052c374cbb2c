using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.GenerateGuidV30 (POST /transient/workspace/documents/guid/create).
    /// </summary>
    public class GenerateTransientDocumentGuidJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
    }
}
