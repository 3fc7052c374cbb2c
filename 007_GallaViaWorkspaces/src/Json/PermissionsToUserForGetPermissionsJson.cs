/*
 * Carries permission state for a user: an access level, capability flags, revoked and PIN-required
 * states, and the dates of the latest change, the minimum expiration and the expiration. Unlike
 * PermissionsToUserJson, it has no originalComments key. None of its dates has a starting value,
 * so any date absent from the JSON stays null and HasValue reports whether it was supplied.
 */
using System;

using GallaVia.Workspaces.Enums;

using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class PermissionsToUserForGetPermissionsJson : BaseJson
    {
        [JsonProperty(PropertyName = "latestChangeDate")]
        public Nullable<DateTime> LatestChangeDate { get; set; }
        [JsonProperty(PropertyName = "watermark")]
        public Nullable<Boolean> Watermark { get; set; }
        [JsonProperty(PropertyName = "downloadOriginal")]
        public Nullable<Boolean> DownloadOriginal { get; set; }
        /// <summary>
        /// A nullable count with no range check here, so zero or negative values are kept as given.
        /// </summary>
        [JsonProperty(PropertyName = "defaultExpirationDays")]
        public Nullable<Int32> DefaultExpirationDays { get; set; }
        [JsonProperty(PropertyName = "accessLevel")]
        public Nullable<AccessLevel> AccessLevel { get; set; }
        [JsonProperty(PropertyName = "edit")]
        public Nullable<Boolean> Edit { get; set; }
        [JsonProperty(PropertyName = "revoked")]
        public Nullable<Boolean> Revoked { get; set; }
        [JsonProperty(PropertyName = "print")]
        public Nullable<Boolean> Print { get; set; }
        [JsonProperty(PropertyName = "download")]
        public Nullable<Boolean> Download { get; set; }
        [JsonProperty(PropertyName = "pinRequired")]
        public Nullable<Boolean> PinRequired { get; set; }
        [JsonProperty(PropertyName = "progAccess")]
        public Nullable<Boolean> ProgAccess { get; set; }
        [JsonProperty(PropertyName = "neverExpires")]
        public Nullable<Boolean> NeverExpires { get; set; }
        /// <summary>
        /// MinExpirationDate and ExpirationDate are separate values, and this class does not check
        /// that the expiration falls on or after the minimum.
        /// </summary>
        [JsonProperty(PropertyName = "minExpirationDate")]
        public Nullable<DateTime> MinExpirationDate { get; set; }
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
