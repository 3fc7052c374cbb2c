/*
 * Request body naming a workspace and a document by GUID strings. Either one deserializes to null
 * when its key is omitted.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetSubdomainForDocumentOrWorkspaceRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }
    }
}
