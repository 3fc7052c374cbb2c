namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Rooms.CreateMultipleRoomsV30 (POST /rooms/multiple/create).
    /// </summary>
    public class CreateMultipleRoomsResponseJson : BaseJson
    {
    }
}
