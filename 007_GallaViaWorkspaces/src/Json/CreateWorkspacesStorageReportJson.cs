namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.ExportWorkspacesStorageReportByMailV30 (POST /organizations/reports/workspaces/storage/csv/exportByMail).
    /// </summary>
    public class CreateWorkspacesStorageReportJson : BaseJson
    {
    }
}
