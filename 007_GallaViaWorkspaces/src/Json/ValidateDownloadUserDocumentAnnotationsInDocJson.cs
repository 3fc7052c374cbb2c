/*
 * Identifies a user by address for a download check of that user's annotations, with PDF
 * conversion on and the download type ORIGINAL by default.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadUserDocumentAnnotationsInDocJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public String UserAddress { get; set; }

        [JsonProperty(PropertyName = "shouldInitiatePdfConversion")]
        public Boolean? ShouldInitiatePdfConversion { get; set; } = true;

        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;
    }
}
