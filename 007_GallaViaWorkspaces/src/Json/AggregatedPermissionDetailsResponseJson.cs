/*
 * Describes one entity's permissions in a room: its room role, entity details and aggregated
 * permission template, with flags and expiry kept as strings.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AggregatedPermissionDetailsResponseJson : BaseJson
   {
      /// <summary>
      /// The flags and the expiration values are strings, not bools, ints or dates, so callers must
      /// parse them themselves.
      /// </summary>
      [JsonProperty(PropertyName = "isComment")]
      public string IsComment { get; set; }

      [JsonProperty(PropertyName = "expirationDays")]
      public string ExpirationDays { get; set; }

      [JsonProperty(PropertyName = "permittedEntityInRoom")]
      public EntityInRoomResponseJson PermittedEntityInRoom { get; set; }

      [JsonProperty(PropertyName = "roomRole")]
      public string RoomRole { get; set; }

      [JsonProperty(PropertyName = "isWaterMark")]
      public string IsWaterMark { get; set; }

      [JsonProperty(PropertyName = "expirationDate")]
      public string ExpirationDate { get; set; }

      [JsonProperty(PropertyName = "aggregatedPermissions")]
      public AggregatedPermissionTemplateJson AggregatedPermissions { get; set; }
   }
}
