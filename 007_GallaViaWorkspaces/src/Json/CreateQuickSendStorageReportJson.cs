namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.ExportQuickSendStorageReportByMailV30 (POST /organizations/reports/quicksend/storage/csv/exportByMail).
    /// </summary>
    public class CreateQuickSendStorageReportJson : BaseJson
    {
    }
}
