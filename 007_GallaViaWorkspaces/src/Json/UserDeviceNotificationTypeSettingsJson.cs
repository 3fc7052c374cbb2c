/*
 * Records, for one device type, which notification kinds are switched on, as JSON. Each flag is
 * nullable, so a missing key leaves null rather than false, and a reader can tell an unsent
 * setting from a disabled one.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserDeviceNotificationTypeSettingsJson : BaseJson
    {
        #region public properties

        /// <summary>
        /// The device type is a free string here, not an enum, so any value the payload carries is
        /// accepted.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty(PropertyName = "editFile")]
        public bool? EditFile { get; set; }

        [JsonProperty(PropertyName = "commentMentioned")]
        public bool? CommentMentioned { get; set; }

        [JsonProperty(PropertyName = "pendingPermissionRequest")]
        public bool? PendingPermissionRequest { get; set; }

        [JsonProperty(PropertyName = "commentReplied")]
        public bool? CommentReplied { get; set; }

        [JsonProperty(PropertyName = "otherNotifications")]
        public bool? OtherNotifications { get; set; }

        [JsonProperty(PropertyName = "sharedFile")]
        public bool? SharedFile { get; set; }

        #endregion
    }
}
