namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.CopyDocumentsFromInboxV30 (POST /documents/copy).
    /// </summary>
    public class CopyDocumentFromInboxJson : BaseJson
    {
    }
}
