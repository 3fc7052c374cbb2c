namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.SetModifiedDateV30 (POST /rooms/setModifiedDate).
    /// </summary>
    public class DocumentsModifiedDateSetJson : BaseJson
    {
    }
}
