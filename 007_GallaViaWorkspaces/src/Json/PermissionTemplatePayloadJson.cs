/*
 * Describes a permission template as flat JSON fields: mostly nullable booleans for individual
 * capabilities, an integer day count, an integer WhoCanView value and an optional expiration date.
 * No member has a starting value, so everything left unset is null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PermissionTemplatePayloadJson : BaseJson
    {
        /// <summary>
        /// The day count is not range-checked here, so zero or negative values pass through
        /// unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "defaultExpirationDays")]
        public Nullable<Int32> DefaultExpirationDays { get; set; }
        [JsonProperty(PropertyName = "watermark")]
        public Nullable<Boolean> Watermark { get; set; }
        [JsonProperty(PropertyName = "pdfPrint")]
        public Nullable<Boolean> PdfPrint { get; set; }
        /// <summary>
        /// WhoCanView is a plain nullable integer rather than an enum, so this class defines no
        /// mapping or range for its values.
        /// </summary>
        [JsonProperty(PropertyName = "whoCanView")]
        public Nullable<Int32> WhoCanView { get; set; }
        [JsonProperty(PropertyName = "canEdit")]
        public Nullable<Boolean> CanEdit { get; set; }
        [JsonProperty(PropertyName = "programmaticAccess")]
        public Nullable<Boolean> ProgrammaticAccess { get; set; }
        [JsonProperty(PropertyName = "canDownloadOriginal")]
        public Nullable<Boolean> CanDownloadOriginal { get; set; }
        [JsonProperty(PropertyName = "canCopy")]
        public Nullable<Boolean> CanCopy { get; set; }
        [JsonProperty(PropertyName = "canDownloadProtected")]
        public Nullable<Boolean> CanDownloadProtected { get; set; }
        [JsonProperty(PropertyName = "comment")]
        public Nullable<Boolean> Comment { get; set; }
        [JsonProperty(PropertyName = "spotlight")]
        public Nullable<Boolean> Spotlight { get; set; }
        [JsonProperty(PropertyName = "curtain")]
        public Nullable<Boolean> Curtain { get; set; }
        [JsonProperty(PropertyName = "canPrint")]
        public Nullable<Boolean> CanPrint { get; set; }
        [JsonProperty(PropertyName = "expirationDate")]
        public Nullable<DateTime> ExpirationDate { get; set; }
    }
}
