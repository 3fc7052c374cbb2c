/*
 * Sets a notification period for a user on a room, and identifies the room by both roomGuid and
 * roomID, the latter as a string.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AlertConfigurationJson : BaseJson
   {
      [JsonProperty(PropertyName = "roomGuid")]
      public string RoomGuid { get; set; }

      [JsonProperty(PropertyName = "notificationPeriod")]
      public NotificationPeriod? NotificationPeriod { get; set; }

      [JsonProperty(PropertyName = "user")]
      public string User { get; set; }

      [JsonProperty(PropertyName = "roomID")]
      public string RoomID { get; set; }
   }
}
