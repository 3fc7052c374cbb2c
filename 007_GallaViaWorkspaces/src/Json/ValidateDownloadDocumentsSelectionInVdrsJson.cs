/*
 * Selects documents by a guid set for a download check, with message-aggregation, PDF-conversion,
 * download-type and forceAction settings.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadDocumentsSelectionInVdrsJson : BaseJson
    {
        /// <summary>
        /// Starts as an empty set rather than null, and a guid added twice is kept only once.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<String> DocumentGuids { get; set; } = new HashSet<String>();

        /// <summary>
        /// This flag, the PDF flag and forceAction all start true, while downloadType starts as
        /// ORIGINAL.
        /// </summary>
        [JsonProperty(PropertyName = "shouldAggregateMessage")]
        public Boolean? ShouldAggregateMessage { get; set; } = true;

        [JsonProperty(PropertyName = "shouldInitiatePdfConversion")]
        public Boolean? ShouldInitiatePdfConversion { get; set; } = true;

        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "forceAction")]
        public Boolean? ForceAction { get; set; } = true;
    }
}
