/*
 * Download request from the web for a single transient document, addressed by its path within a
 * workspace.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadSingleTransientDocumentForWebJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentPath")]
        public string DocumentPath { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        /// <summary>
        /// Has the same fields and defaults as DownloadSingleTransientDocumentJson, namely ORIGINAL
        /// and false. The declaration order differs, which does not change the JSON keys read.
        /// </summary>
        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "forceWatermarks")]
        public bool? ForceWatermarks { get; set; } = false;
    }
}
