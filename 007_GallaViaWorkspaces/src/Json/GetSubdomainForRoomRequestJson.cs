/*
 * Request identifying a room in two ways, as a GUID string and as a nullable integer id; either
 * may be absent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetSubdomainForRoomRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
    }
}
