namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.ShareUserDocumentV30 (POST /documents/).
    /// </summary>
    public class ShareDocumentJson : BaseJson
    {
    }
}
