/*
 * Adds several room members at once, with one set of permissions, one role and one default-entity
 * flag given alongside the NewMembers list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddRoomMembersJson : BaseJson
   {
      [JsonProperty(PropertyName = "usersPermissions")]
      public PermissionFromUserJson UsersPermissions { get; set; }

      [JsonProperty(PropertyName = "newMembers")]
      public List<AddRoomMemberJson> NewMembers { get; set; }

      [JsonProperty(PropertyName = "usersRole")]
      public string UsersRole { get; set; }

      /// <summary>
      /// Starts false, so nothing is marked default unless isUsersDefaultEntity is sent.
      /// </summary>
      [JsonProperty(PropertyName = "isUsersDefaultEntity")]
      public bool? IsUsersDefaultEntity { get; set; } = false;
   }
}
