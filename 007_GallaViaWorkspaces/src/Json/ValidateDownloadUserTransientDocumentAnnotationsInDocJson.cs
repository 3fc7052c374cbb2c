/*
 * Identifies a workspace, a user address and an object URL for a download check on a transient
 * document's annotations.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadUserTransientDocumentAnnotationsInDocJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public String WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "userAddress")]
        public String UserAddress { get; set; }

        [JsonProperty(PropertyName = "objectUrl")]
        public String ObjectUrl { get; set; }

        /// <summary>
        /// The defaults match the non-transient variant, with PDF conversion on and downloadType
        /// starting as ORIGINAL until a caller changes them.
        /// </summary>
        [JsonProperty(PropertyName = "shouldInitiatePdfConversion")]
        public Boolean? ShouldInitiatePdfConversion { get; set; } = true;

        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;
    }
}
