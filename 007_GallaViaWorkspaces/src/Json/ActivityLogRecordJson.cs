/*
 * Flat record of one logged activity: document and version UUIDs, the activity and its action
 * type, actor names and emails, IP, location, coordinates, device and details, plus a nullable
 * time. Every value except Time is a string, so no parsing or checking happens here.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///     Represents Activity Log record Json object
    /// </summary>
    public class ActivityLogRecordJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public string VersionUuid { get; set; }

        [JsonProperty(PropertyName = "activity")]
        public string Activity { get; set; }

        [JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { get; set; }

        [JsonProperty(PropertyName = "ip")]
        public string Ip { get; set; }

        /// <summary>
        /// Coordinates are held as one string, not as numbers, so any parsing is up to the reader.
        /// </summary>
        [JsonProperty(PropertyName = "coordinates")]
        public string Coordinates { get; set; }

        [JsonProperty(PropertyName = "ownerEmail")]
        public string OwnerEmail { get; set; }

        [JsonProperty(PropertyName = "actionType")]
        public string ActionType { get; set; }

        [JsonProperty(PropertyName = "ownerName")]
        public string OwnerName { get; set; }

        [JsonProperty(PropertyName = "details")]
        public string Details { get; set; }

        [JsonProperty(PropertyName = "location")]
        public string Location { get; set; }

        /// <summary>
        /// Nullable, so an entry without a timestamp deserializes to null instead of
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "time")]
        public DateTime? Time { get; set; }

        [JsonProperty(PropertyName = "device")]
        public string Device { get; set; }

        [JsonProperty(PropertyName = "user")]
        public string User { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
    }
}
