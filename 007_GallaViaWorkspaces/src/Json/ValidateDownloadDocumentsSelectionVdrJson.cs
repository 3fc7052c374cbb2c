/*
 * Selects documents and folders for a download check, where folders can be named by guid, by
 * numeric id or by path, each in its own set.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadDocumentsSelectionVdrJson : BaseJson
    {
        /// <summary>
        /// Every set in this class starts empty rather than null, and each set keeps a given value
        /// only once.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<String> DocumentGuids { get; set; } = new HashSet<String>();

        [JsonProperty(PropertyName = "shouldAggregateMessage")]
        public Boolean? ShouldAggregateMessage { get; set; } = true;

        [JsonProperty(PropertyName = "folderGuids")]
        public HashSet<String> FolderGuids { get; set; } = new HashSet<String>();

        /// <summary>
        /// This property is marked Obsolete and, unlike the PDF flags in the other download-check
        /// classes here, defaults to false; it still carries a JsonProperty attribute, so it is
        /// still mapped to "shouldInitiatePdfConversion".
        /// </summary>
        [JsonProperty(PropertyName = "shouldInitiatePdfConversion")]
        [Obsolete]public Boolean? ShouldInitiatePdfConversion { get; set; } = false;

        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "folderIds")]
        public HashSet<Int32> FolderIds { get; set; } = new HashSet<Int32>();

        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<String> FolderPaths { get; set; } = new HashSet<String>();

        [JsonProperty(PropertyName = "forceAction")]
        public Boolean? ForceAction { get; set; } = true;
    }
}
