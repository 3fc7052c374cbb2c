/*
 * Download request for one document by GUID, with an optional version UUID. It also carries the
 * cipher mode, download type and watermark options.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadSingleDocumentSelectionJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public string VersionUuid { get; set; }

        [JsonProperty(PropertyName = "blockCipherMode")]
        public BlockCipherMode? BlockCipherMode { get; set; }

        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }

        /// <summary>
        /// Omitted keys give ORIGINAL and no forced watermarks, while BlockCipherMode and
        /// VersionUuid have no default and stay null.
        /// </summary>
        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "forceWatermarks")]
        public bool? ForceWatermarks { get; set; } = false;
    }
}
