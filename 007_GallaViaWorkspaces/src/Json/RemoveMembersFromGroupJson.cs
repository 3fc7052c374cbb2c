/*
 * Request body with a group name, a MembersJson of members, and the workspace given both as a
 * string roomGuid and as a nullable numeric roomId.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class RemoveMembersFromGroupJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "groupName")]
        public string GroupName { get; set; }

        [JsonProperty(PropertyName = "members")]
        public MembersJson Members { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
    }
}
