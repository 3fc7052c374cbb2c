/*
 * Adds members and managers to the group named by GroupName in a room, which is given by both
 * RoomGuid and RoomId, with optional mail text and subject.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddMembersToGroupWithGroupJson : BaseJson
   {
      [JsonProperty(PropertyName = "membersList")]
      public List<AddMemberToGroupJson> MembersList { get; set; }

      [JsonProperty(PropertyName = "roomGuid")]
      public string RoomGuid { get; set; }

      [JsonProperty(PropertyName = "groupName")]
      public string GroupName { get; set; }

      [JsonProperty(PropertyName = "managersList")]
      public List<AddMemberToGroupJson> ManagersList { get; set; }

      [JsonProperty(PropertyName = "emailMessage")]
      public string EmailMessage { get; set; }

      [JsonProperty(PropertyName = "emailSubject")]
      public string EmailSubject { get; set; }

      [JsonProperty(PropertyName = "roomId")]
      public int? RoomId { get; set; }

      /// <summary>
      /// Defaults to true, unlike AddFolderEntityJson.IsSendMail, which defaults to false, so an
      /// omitted isSendMail sends mail here.
      /// </summary>
      [JsonProperty(PropertyName = "isSendMail")]
      public bool? IsSendMail { get; set; } = true;
   }
}
