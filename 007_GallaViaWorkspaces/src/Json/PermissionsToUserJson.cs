/*
 * Carries permission state for a user with the same capability flags as
 * PermissionsToUserForGetPermissionsJson, plus an originalComments flag. Two of its dates start at
 * a value instead of null, which matters for any code that tests them.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PermissionsToUserJson : BaseJson
    {
        /// <summary>
        /// new DateTime() is DateTime.MinValue, midnight on 1 January of year 1, so
        /// LatestChangeDate is never null on a fresh instance. HasValue is already true before any
        /// date is set, so a check for an unset date has to compare against DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "latestChangeDate")]
        public Nullable<DateTime> LatestChangeDate { get; set; } = new DateTime();
        [JsonProperty(PropertyName = "watermark")]
        public Nullable<Boolean> Watermark{ get; set; }
        [JsonProperty(PropertyName = "downloadOriginal")]
        public Nullable<Boolean> DownloadOriginal{ get; set; }
        [JsonProperty(PropertyName = "defaultExpirationDays")]
        public Nullable<Int32> DefaultExpirationDays{ get; set; }
        [JsonProperty(PropertyName = "accessLevel")]
        public Nullable<AccessLevel> AccessLevel{ get; set; }
        [JsonProperty(PropertyName = "edit")]
        public Nullable<Boolean> Edit{ get; set; }
        [JsonProperty(PropertyName = "originalComments")]
        public Nullable<Boolean> OriginalComments{ get; set; }
        [JsonProperty(PropertyName = "download")]
        public Nullable<Boolean> Download{ get; set; }
        [JsonProperty(PropertyName = "print")]
        public Nullable<Boolean> Print{ get; set; }
        [JsonProperty(PropertyName = "pinRequired")]
        public Nullable<Boolean> PinRequired{ get; set; }
        [JsonProperty(PropertyName = "progAccess")]
        public Nullable<Boolean> ProgAccess{ get; set; }
        [JsonProperty(PropertyName = "neverExpires")]
        public Nullable<Boolean> NeverExpires{ get; set; }
        /// <summary>
        /// Also starts at DateTime.MinValue, so an unset minimum compares earlier than any real
        /// expiration date.
        /// </summary>
        [JsonProperty(PropertyName = "minExpirationDate")]
        public Nullable<DateTime> MinExpirationDate { get; set; } = new DateTime();
        [JsonProperty(PropertyName = "comment")]
        public Nullable<Boolean> Comment { get; set; }
        [JsonProperty(PropertyName = "copy")]
        public Nullable<Boolean> Copy { get; set; }
        [JsonProperty(PropertyName = "spotlight")]
        public Nullable<Boolean> Spotlight { get; set; }
        [JsonProperty(PropertyName = "expirationDate")]
        public Nullable<DateTime> ExpirationDate { get; set; }
    }
}
