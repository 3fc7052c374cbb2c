/*
 * Lists the members and managers to add to a group, plus optional notification mail text and
 * subject.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddMembersToGroupJson : BaseJson
   {
      [JsonProperty(PropertyName = "membersList")]
      public List<AddMemberToGroupJson> MembersList { get; set; }

      [JsonProperty(PropertyName = "managersList")]
      public List<AddMemberToGroupJson> ManagersList { get; set; }

      [JsonProperty(PropertyName = "emailMessage")]
      public string EmailMessage { get; set; }

      /// <summary>
      /// Defaults to true, so mail is sent unless the payload sets isSendMail to false.
      /// </summary>
      [JsonProperty(PropertyName = "isSendMail")]
      public bool? IsSendMail { get; set; } = true;

      [JsonProperty(PropertyName = "emailSubject")]
      public string EmailSubject { get; set; }
   }
}
