namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.SetFoldersExternalDataV30 (POST /rooms/folders/external/data/set).
    /// </summary>
    public class FoldersExternalDataSetJson : BaseJson
    {
    }
}
