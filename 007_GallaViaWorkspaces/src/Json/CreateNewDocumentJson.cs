namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.CreateNewDocumentV30 (POST /rooms/document/new/create).
    /// </summary>
    public class CreateNewDocumentJson : BaseJson
    {
    }
}
