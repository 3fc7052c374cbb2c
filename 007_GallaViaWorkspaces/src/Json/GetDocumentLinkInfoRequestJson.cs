namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.GetDocumentLinkInfoV30 (POST /documents/doclink/info).
    /// </summary>
    public class GetDocumentLinkInfoRequestJson : BaseJson
    {
    }
}
