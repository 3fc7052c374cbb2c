namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.ExportActivityLogV30 (GET /documents/).
    /// </summary>
    public class GetDocumentsActivityLogRequestJson : BaseJson
    {
    }
}
