/*
 * Request to download the annotations of a transient document, addressed by path and workspace
 * GUID, for a set of user addresses.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DownloadTransientDocumentAnnotationsJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        /// <summary>
        /// reportProblematicAnnotations and shouldDownloadHiddenAnnotations are both false when
        /// their keys are absent.
        /// </summary>
        [JsonProperty(PropertyName = "reportProblematicAnnotations")]
        public bool? ReportProblematicAnnotations { get; set; } = false;

        /// <summary>
        /// Unlike in DownloadDocumentAnnotationsJson, this set starts empty, so an omitted key
        /// gives no users rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "userAddressesAnnotationsToDownload")]
        public HashSet<string> UserAddressesAnnotationsToDownload { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "shouldDownloadHiddenAnnotations")]
        public bool? ShouldDownloadHiddenAnnotations { get; set; } = false;

    }
}
