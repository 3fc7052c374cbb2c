/*
 * Wraps one room name under roomName, null when the key is missing.
 */
namespace GallaVia.Workspaces.Json
{
    public class IappListUserRoomDocumentsRoomNameJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "roomName")]
        public string RoomName { get; set; }
    }
}
