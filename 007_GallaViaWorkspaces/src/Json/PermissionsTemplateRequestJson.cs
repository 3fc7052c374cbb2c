/*
 * Requests a permission template named by a free string rather than an enum, with watermark,
 * comment and expiration-date settings.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PermissionsTemplateRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "watermark")]
        public Nullable<bool> Watermark { get; set; }

        [JsonProperty(PropertyName = "waterMark")]
        [Obsolete]
        public Nullable<bool> WaterMark { get; set; } = false;

        [JsonProperty(PropertyName = "templateName")]
        public String TemplateName { get; set; }

        [JsonProperty(PropertyName = "expirationDate")]
        public Nullable<DateTime> ExpirationDate { get; set; }

        /// <summary>
        /// Comment starts false rather than null, so an instance that never sets it still carries
        /// an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "comment")]
        public Nullable<bool> Comment { get; set; } = false;
    }
}
