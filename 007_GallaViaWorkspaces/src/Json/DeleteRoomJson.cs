/*
 * Identifies a room to delete by its GUID, by its numeric id, or by both.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DeleteRoomJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ROOM_GUID)]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = WorkspacesSdkHelper.ROOM_ID)]
        public int? RoomId { get; set; }

        /// <summary>
        /// Defaults to false, so a new request is not marked permanent unless the caller sets it.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.IS_PERMANENT)]
        public bool? IsPermanent { get; set; } = false;
    }
}
