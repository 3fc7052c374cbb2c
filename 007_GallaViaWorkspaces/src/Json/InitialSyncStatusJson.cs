namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Rooms.GetInitialSyncStateForExternalRoomV30 (POST /rooms/external/initialsync/status).
    /// </summary>
    public class InitialSyncStatusJson : BaseJson
    {
    }
}
