/*
 * Identifies a transient document by object URL and by the GUID of its workspace.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadTransientDocumentJson : BaseJson
    {
        [JsonProperty(PropertyName = "objectUrl")]
        public string ObjectUrl { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
    }
}
