namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Rooms.CreateFoldersInFolderIfNewV30 (POST /rooms/folders/create/check).
    /// </summary>
    public class FolderSuggestedNameJson : BaseJson
    {
    }
}
