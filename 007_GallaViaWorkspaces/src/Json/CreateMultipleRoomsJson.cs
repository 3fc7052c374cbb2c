namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.CreateMultipleRoomsV30 (POST /rooms/multiple/create).
    /// </summary>
    public class CreateMultipleRoomsJson : BaseJson
    {
    }
}
