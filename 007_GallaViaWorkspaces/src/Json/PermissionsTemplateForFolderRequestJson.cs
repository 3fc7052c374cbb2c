/*
 * Requests a permission template for a folder, chosen by an enum template name, with watermark,
 * comment and expiration settings bound to their JSON keys.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PermissionsTemplateForFolderRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "watermark")]        
        public Nullable<bool> Watermark { get; set; }

        /// <summary>
        /// Kept alongside Watermark under the differently cased key waterMark and marked Obsolete.
        /// It starts false, while Watermark starts null.
        /// </summary>
        [JsonProperty(PropertyName = "waterMark")]
        [Obsolete]
        public Nullable<bool> WaterMark { get; set; } = false;

        [JsonProperty(PropertyName = "expirationDays")]
        public Nullable<int> ExpirationDays { get; set; }

        [JsonProperty(PropertyName = "comment")]
        public Nullable<bool> Comment { get; set; } = false;

        [JsonProperty(PropertyName = "templateName")]
        public Nullable<PermissionTemplateNameRequest> TemplateName { get; set; }

        [JsonProperty(PropertyName = "expirationDate")]
        public Nullable<DateTime> ExpirationDate { get; set; }
    }
}
