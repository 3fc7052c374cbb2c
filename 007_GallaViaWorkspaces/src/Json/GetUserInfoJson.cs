/*
 * Request naming a user by address and a room by GUID. Both strings default to null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetUserInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }
    }
}
