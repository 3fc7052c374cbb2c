namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of SharePoint.UnsealV30 (POST /sharepoint/rooms/documents/unseal).
    /// </summary>
    public class UnsealDocumentInfoJson : BaseJson
    {
    }
}
