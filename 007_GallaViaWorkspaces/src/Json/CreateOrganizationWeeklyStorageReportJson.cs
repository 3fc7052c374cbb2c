namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.DownloadSentFilesStorageReportV30 (POST /organizations/reports/quicksend/storage/csv/download).
    /// </summary>
    public class CreateOrganizationWeeklyStorageReportJson : BaseJson
    {
    }
}
