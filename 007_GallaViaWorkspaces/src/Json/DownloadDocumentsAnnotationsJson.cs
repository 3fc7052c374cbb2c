/*
 * Batch annotation download request made of a set of DocumentAndUsersJson entries. It also carries
 * problem reporting, download type and forceAction options.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DownloadDocumentsAnnotationsJson : BaseJson
    {
        [JsonProperty(PropertyName = "userDocumentAnnotations")]
        public HashSet<DocumentAndUsersJson> UserDocumentAnnotations { get; set; }

        /// <summary>
        /// When these keys are omitted there is no problem report, the download type is ORIGINAL
        /// and forceAction is true.
        /// </summary>
        [JsonProperty(PropertyName = "reportProblematicAnnotations")]
        public bool? ReportProblematicAnnotations { get; set; } = false;

        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = true;
    }
}
