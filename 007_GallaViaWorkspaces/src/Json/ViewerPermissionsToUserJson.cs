using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// The JSON sent from and back to the CEX with the settings on how a file may be viewed.
    /// </summary>
    public class ViewerPermissionsToUserJson : BaseJson
    {
        /// <summary>
        /// Every field is nullable, so on a PUT the fields left null are still written, as null.
        /// </summary>
        [JsonProperty(PropertyName = "defaultExpirationDays")]
        public int? DefaultExpirationDays { get; set; }

        [JsonProperty(PropertyName = "downloadOriginal")]
        public bool? DownloadOriginal { get; set; }

        [JsonProperty(PropertyName = "watermark")]
        public bool? Watermark { get; set; }

        [JsonProperty(PropertyName = "accessLevel")]
        public AccessLevel? AccessLevel { get; set; }

        [JsonProperty(PropertyName = "edit")]
        public bool? Edit { get; set; }

        [JsonProperty(PropertyName = "print")]
        public bool? Print { get; set; }

        [JsonProperty(PropertyName = "download")]
        public bool? Download { get; set; }

        [JsonProperty(PropertyName = "pinRequired")]
        public bool? PinRequired { get; set; }

        [JsonProperty(PropertyName = "progAccess")]
        public bool? ProgAccess { get; set; }

        /// <summary>
        /// When set, ExpirationDate and DefaultExpirationDays presumably have no effect; the
        /// service decides.
        /// </summary>
        [JsonProperty(PropertyName = "neverExpires")]
        public bool? NeverExpires { get; set; }

        [JsonProperty(PropertyName = "curtainRequired")]
        public bool? CurtainRequired { get; set; }

        [JsonProperty(PropertyName = "comment")]
        public bool? Comment { get; set; }

        [JsonProperty(PropertyName = "copy")]
        public bool? Copy { get; set; }

        [JsonProperty(PropertyName = "spotlight")]
        public bool? Spotlight { get; set; }

        /// <summary>
        /// Json.NET writes this in its default ISO 8601 format.
        /// </summary>
        [JsonProperty(PropertyName = "expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// These are read only and just available so we can do a PUT and get them back again.
        /// </summary>
        [JsonProperty(PropertyName = "latestChangeDate")]
        public DateTime? LatestChangeDate { get; set; } = new DateTime();

        /// <summary>
        /// Like LatestChangeDate, this starts as DateTime.MinValue rather than null, so it is sent
        /// as that value unless it is cleared.
        /// </summary>
        [JsonProperty(PropertyName = "minExpirationDate")]
        public DateTime? MinExpirationDate { get; set; } = new DateTime();
    }
}
