namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.GetInitialSyncStateForExternalRoomV30 (POST /rooms/external/initialsync/status).
    /// </summary>
    public class InitialSyncRoomDataJson : BaseJson
    {
    }
}
