/*
 * Request to hide notifications, either all of them or a set of notification UUIDs, with a filter
 * string.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class HideNotificationJson : BaseJson
    {
        /// <summary>
        /// The default is the enum member name ALL produced by ToString, so the member is typed as
        /// a string rather than as the enum.
        /// </summary>
        [JsonProperty(PropertyName = "filter")]
        public string Filter { get; set; } = EmbeddedNotificationsFilter.ALL.ToString();

        [JsonProperty(PropertyName = "allNotifications")]
        public bool? AllNotifications { get; set; }

        [JsonProperty(PropertyName = "notificationUuids")]
        public HashSet<string> NotificationUuids { get; set; }
    }
}
