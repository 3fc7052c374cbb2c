/*
 * Request body giving notification recipients as a list and an optional NotificationPeriod.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SendNotificationsJson : BaseJson
    {
        [JsonProperty(PropertyName = "recipients")]
        public List<string> Recipients { get; set; } = new List<string>();

        /// <summary>
        /// Has no default, so it stays null unless a caller sets a period.
        /// </summary>
        [JsonProperty(PropertyName = "notificationPeriod")]
        public NotificationPeriod? NotificationPeriod { get; set; }
    }
}
