namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.GetDocumentLinkInfoV30 (POST /documents/doclink/info).
    /// </summary>
    public class DocumentLinkInfoResultJson : BaseJson
    {
    }
}
