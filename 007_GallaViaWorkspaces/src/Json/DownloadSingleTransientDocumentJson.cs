/*
 * Download request for a single transient document, addressed by document path and workspace UUID.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadSingleTransientDocumentJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "documentPath")]
        public string DocumentPath { get; set; }

        /// <summary>
        /// An omitted downloadType means ORIGINAL and an omitted forceWatermarks means false, while
        /// a JSON null sets either one to null instead.
        /// </summary>
        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "forceWatermarks")]
        public bool? ForceWatermarks { get; set; } = false;
    }
}
