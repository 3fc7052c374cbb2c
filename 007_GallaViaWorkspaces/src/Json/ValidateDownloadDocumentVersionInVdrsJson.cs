/*
 * Names one document version by its version uuid and document guid for a download check, with
 * PDF-conversion, download-type and forceAction settings.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadDocumentVersionInVdrsJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public String VersionUuid { get; set; }

        [JsonProperty(PropertyName = "documentGuid")]
        public String DocumentGuid { get; set; }

        /// <summary>
        /// Until a caller overrides them, the initializers set PDF conversion on, the download type
        /// to ORIGINAL and forceAction to true.
        /// </summary>
        [JsonProperty(PropertyName = "shouldInitiatePdfConversion")]
        public Boolean? ShouldInitiatePdfConversion { get; set; } = true;

        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "forceAction")]
        public Boolean? ForceAction { get; set; } = true;
    }
}
