namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Rooms.ListFoldersExternalDataV30 (POST /rooms/folders/external/data/list).
    /// </summary>
    public class FoldersExternalDataJson : BaseJson
    {
    }
}
