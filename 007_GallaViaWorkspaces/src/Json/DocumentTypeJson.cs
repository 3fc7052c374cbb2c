/*
 * Describes one document type keyed by file extension. It carries display text, an icon CSS class
 * and icon path, a content type string and a group of capability flags. Every flag is a nullable
 * bool, so a missing key means null rather than false, and code reading a flag must decide how to
 * treat null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocumentTypeJson : BaseJson
    {
        [JsonProperty(PropertyName = "extension")]
        public string Extension { get; set; }

        [JsonProperty(PropertyName = "altText")]
        public string AltText { get; set; }

        [JsonProperty(PropertyName = "iconCssClass")]
        public string IconCssClass { get; set; }

        [JsonProperty(PropertyName = "isImageType")]
        public bool? IsImageType { get; set; }

        [JsonProperty(PropertyName = "isSupportedByWD")]
        public bool? IsSupportedByWD { get; set; }

        [JsonProperty(PropertyName = "isDownloadable")]
        public bool? IsDownloadable { get; set; }

        [JsonProperty(PropertyName = "isOfficeType")]
        public bool? IsOfficeType { get; set; }

        [JsonProperty(PropertyName = "isEditable")]
        public bool? IsEditable { get; set; }

        [JsonProperty(PropertyName = "isOpenOfficeType")]
        public bool? IsOpenOfficeType { get; set; }

        /// <summary>
        /// Maps to the key isRequiredPdfConversionForProtected. As with the flags above, an absent
        /// key leaves null, so a test such as == true treats the missing case as not required.
        /// </summary>
        [JsonProperty(PropertyName = "isRequiredPdfConversionForProtected")]
        public bool? IsRequiredPdfConversionForProtected { get; set; }

        [JsonProperty(PropertyName = "iconPath")]
        public string IconPath { get; set; }

        [JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }
    }
}
