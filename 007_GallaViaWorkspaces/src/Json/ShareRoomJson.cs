namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.ShareRoomV30 (POST /rooms/share).
    /// </summary>
    public class ShareRoomJson : BaseJson
    {
    }
}
