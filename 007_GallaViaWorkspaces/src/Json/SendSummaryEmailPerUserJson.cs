/*
 * Summary email settings for one recipient: an optional NotificationPeriod and the rooms it
 * covers, given by GUIDs or IDs.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SendSummaryEmailPerUserJson : BaseJson
    {
        [JsonProperty(PropertyName = "recipient")]
        public string Recipient { get; set; }

        [JsonProperty(PropertyName = "notificationPeriod")]
        public NotificationPeriod? NotificationPeriod { get; set; }

        /// <summary>
        /// Both room lists start empty, keep caller order and duplicates, and hold IDs as strings
        /// rather than numbers.
        /// </summary>
        [JsonProperty(PropertyName = "roomGuids")]
        public List<string> RoomGuids { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "roomIds")]
        public List<string> RoomIds { get; set; } = new List<string>();
    }
}
