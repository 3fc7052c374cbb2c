namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.GetDocumentVersionInfoV30 (POST /documents/versions/).
    /// </summary>
    public class GetDocumentVersionInfoSDSJson : BaseJson
    {
    }
}
