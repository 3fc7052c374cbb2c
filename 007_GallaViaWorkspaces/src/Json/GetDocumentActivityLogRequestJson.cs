namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.ExportActivityLogV30 (POST /documents/activityLog/csv/create).
    /// </summary>
    public class GetDocumentActivityLogRequestJson : BaseJson
    {
    }
}
