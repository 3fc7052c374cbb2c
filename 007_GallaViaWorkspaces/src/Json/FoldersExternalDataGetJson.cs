namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.ListFoldersExternalDataV30 (POST /rooms/folders/external/data/list).
    /// </summary>
    public class FoldersExternalDataGetJson : BaseJson
    {
    }
}
