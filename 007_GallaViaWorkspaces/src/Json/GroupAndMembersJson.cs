/*
 * Describes a group by name, with separate member and manager lists whose entries are
 * AddMemberToGroupJson, plus a description string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GroupAndMembersJson : BaseJson
    {
        [JsonProperty(PropertyName = "groupName")]
        public string GroupName { get; set; }
        /// <summary>
        /// Both lists and the description start non-null, so code can add entries without a null
        /// check. An explicit JSON null still sets them to null.
        /// </summary>
        [JsonProperty(PropertyName = "membersList")]
        public List<AddMemberToGroupJson> MembersList { get; set; } = new List<AddMemberToGroupJson>();
        [JsonProperty(PropertyName = "managersList")]
        public List<AddMemberToGroupJson> ManagersList { get; set; } = new List<AddMemberToGroupJson>();
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; } = "";
    }
}
