/*
 * Holds per-capability settings as nullable YesNoDefault values rather than booleans, plus an
 * ExpirationOptions choice and an optional expiration date, each bound to the JSON key in its
 * attribute. Most members start null, and only Comment has a starting value.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PermissionSetJson : BaseJson
    {
        [JsonProperty(PropertyName = "print")]
        public Nullable<YesNoDefault> Print { get; set; }
        [JsonProperty(PropertyName = "watermark")]
        public Nullable<YesNoDefault> Watermark { get; set; }
        [JsonProperty(PropertyName = "downloadOriginal")]
        public Nullable<YesNoDefault> DownloadOriginal { get; set; }
        [JsonProperty(PropertyName = "edit")]
        public Nullable<YesNoDefault> Edit { get; set; }
        [JsonProperty(PropertyName = "programmaticAccess")]
        public Nullable<YesNoDefault> ProgrammaticAccess { get; set; }
        [JsonProperty(PropertyName = "downloadControlled")]
        public Nullable<YesNoDefault> DownloadControlled { get; set; }
        [JsonProperty(PropertyName = "expiration")]
        public Nullable<ExpirationOptions> Expiration { get; set; }
        /// <summary>
        /// A new instance starts with Comment set to YesNoDefault.YES, so a payload that omits the
        /// comment key still reads back as YES.
        /// </summary>
        [JsonProperty(PropertyName = "comment")]
        public Nullable<YesNoDefault> Comment { get; set; } = YesNoDefault.YES;
        [JsonProperty(PropertyName = "copy")]
        public Nullable<YesNoDefault> Copy { get; set; }
        [JsonProperty(PropertyName = "spotlight")]
        public Nullable<YesNoDefault> Spotlight { get; set; }
        [JsonProperty(PropertyName = "expirationDate")]
        public Nullable<DateTime> ExpirationDate { get; set; }
    }
}
