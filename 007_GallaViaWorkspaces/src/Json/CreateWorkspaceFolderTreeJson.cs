namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.CreateFoldersTreeAsyncV30 (POST /rooms/folders/tree/create/async).
    /// </summary>
    public class CreateWorkspaceFolderTreeJson : BaseJson
    {
    }
}
