/*
 * Carries the notification total and the date of the latest notification action, both null when
 * absent.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TotalEmbeddedNotificationsResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "total")]
        public int? Total { get; set; }
        [JsonProperty(PropertyName = "lastNotificationActionDate")]
        public DateTime? LastNotificationActionDate { get; set; }
    }
}
