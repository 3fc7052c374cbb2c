namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Rooms.GetSkipRoomUuidsForRetentionV30 (POST /rooms/skip/retention/list).
    /// </summary>
    public class SkipRoomsForRetentionOutputJson : BaseJson
    {
    }
}
