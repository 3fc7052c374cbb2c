/*
 * Request naming a document by workspace GUID plus path string, with no document GUID involved.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetTransientDocumentPermissionsForIosJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
        [JsonProperty(PropertyName = "documentPath")]
        public string DocumentPath { get; set; }
    }
}
