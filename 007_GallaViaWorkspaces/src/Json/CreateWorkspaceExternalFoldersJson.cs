namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.CreateExternalFoldersTreeAsyncV30 (POST /rooms/folders/external/create/async).
    /// </summary>
    public class CreateWorkspaceExternalFoldersJson : BaseJson
    {
    }
}
