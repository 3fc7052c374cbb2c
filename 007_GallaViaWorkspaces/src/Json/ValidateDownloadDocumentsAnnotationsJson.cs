/*
 * Requests a download check for annotations given as DocumentAndUsersJson entries, with a download
 * type and a PDF-conversion flag.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadDocumentsAnnotationsJson : BaseJson
    {
        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "shouldInitiatePdfConversion")]
        public Boolean? ShouldInitiatePdfConversion { get; set; } = true;

        /// <summary>
        /// Has no initializer, so this list stays null until set, unlike the ORIGINAL and true
        /// defaults above it.
        /// </summary>
        [JsonProperty(PropertyName = "userDocumentAnnotations")]
        public List<DocumentAndUsersJson> UserDocumentAnnotations { get; set; }
    }
}
