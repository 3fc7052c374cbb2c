/*
 * Identifies a transient document by path and workspace GUID so that its comments can be
 * downloaded.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadTransientCommentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
    }
}
