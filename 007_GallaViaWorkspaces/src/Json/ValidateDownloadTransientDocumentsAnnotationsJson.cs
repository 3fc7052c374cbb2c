/*
 * Has the same shape as the annotations check but uses TransientDocumentAndUsersJson entries, and
 * defaults to ORIGINAL download with PDF conversion on.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadTransientDocumentsAnnotationsJson : BaseJson
    {
        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "shouldInitiatePdfConversion")]
        public Boolean? ShouldInitiatePdfConversion { get; set; } = true;

        /// <summary>
        /// Has no initializer, so this list stays null until set.
        /// </summary>
        [JsonProperty(PropertyName = "userDocumentAnnotations")]
        public List<TransientDocumentAndUsersJson> UserDocumentAnnotations { get; set; }
    }
}
