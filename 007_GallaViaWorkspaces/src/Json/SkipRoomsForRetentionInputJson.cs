namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.SetSkipRoomsAvailableForRetentionV30 (POST /rooms/skip/retention).
    /// </summary>
    public class SkipRoomsForRetentionInputJson : BaseJson
    {
    }
}
