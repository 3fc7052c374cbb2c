/*
 * Request pairing a code string with a room UUID string under the roomUUID key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GoogleDriveResetCredentialsJson : BaseJson
    {
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }
        [JsonProperty(PropertyName = "roomUUID")]
        public string RoomUUID { get; set; }
    }
}
