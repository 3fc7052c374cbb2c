namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.GetDocumentsConversionStatusV30 (POST /documents/conversion/status).
    /// </summary>
    public class GetDocumentsConversionStatusJson : BaseJson
    {
    }
}
