/*
 * Request to download one user's annotation on a document, where the user is named by address.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadDocumentAnnotationJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        /// <summary>
        /// When these keys are omitted, PDF conversion is off and the download type is ORIGINAL; an
        /// explicit null overrides either default.
        /// </summary>
        [JsonProperty(PropertyName = "shouldInitiatePdfConversion")]
        public bool? ShouldInitiatePdfConversion { get; set; } = false;

        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;
    }
}
