/*
 * Request to download a document's annotations for selected user addresses. It has switches for
 * reporting problematic annotations, adding new annotations and including hidden ones.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DownloadDocumentAnnotationsJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// This set has no initializer, unlike in DownloadTransientDocumentAnnotationsJson, so an
        /// absent key leaves it null here rather than empty.
        /// </summary>
        [JsonProperty(PropertyName = "userAddressesAnnotationsToDownload")]
        public HashSet<string> UserAddressesAnnotationsToDownload { get; set; }

        /// <summary>
        /// All three switches are false when their keys are absent.
        /// </summary>
        [JsonProperty(PropertyName = "reportProblematicAnnotations")]
        public bool? ReportProblematicAnnotations { get; set; } = false;

        [JsonProperty(PropertyName = "includeNewAnnotations")]
        public bool? IncludeNewAnnotations { get; set; } = false;

        [JsonProperty(PropertyName = "shouldDownloadHiddenAnnotations")]
        public bool? ShouldDownloadHiddenAnnotations { get; set; } = false;
    }
}
