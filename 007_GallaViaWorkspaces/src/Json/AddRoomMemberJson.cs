/*
 * Describes one new room member, given as a permitted entity and a group, both in
 * PermittedEntityFromUserJson form.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AddRoomMemberJson : BaseJson
   {
      [JsonProperty(PropertyName = "permittedEntity")]
      public PermittedEntityFromUserJson PermittedEntity { get; set; }

      [JsonProperty(PropertyName = "group")]
      public PermittedEntityFromUserJson Group { get; set; }
   }
}
