namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.GetDocumentConversionStatusV30 (POST /documents/{guid}/conversion/status).
    /// </summary>
    public class DocumentConversionStatusJson : BaseJson
    {
    }
}
