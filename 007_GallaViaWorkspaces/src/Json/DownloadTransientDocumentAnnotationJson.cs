/*
 * Identifies one user's annotation on a transient document by path, workspace GUID and a user
 * string.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadTransientDocumentAnnotationJson : BaseJson
    {
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "user")]
        public string User { get; set; }
    }
}
