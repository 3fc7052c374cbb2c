namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.GetDocumentsInfoV30 (POST /documents/info/list).
    /// </summary>
    public class GetDocumentsGuidsInfoJson : BaseJson
    {
    }
}
