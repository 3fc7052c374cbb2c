namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.CreateFoldersBulkV30 (POST /rooms/folders/create/bulk).
    /// </summary>
    public class CreateFolderAsyncJson : BaseJson
    {
    }
}
