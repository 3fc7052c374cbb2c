/*
 * Request naming a group by name within a room, which may be given as a GUID string, a nullable
 * integer id, or both.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GroupRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }
        [JsonProperty(PropertyName = "groupName")]
        public string GroupName { get; set; }
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
    }
}
