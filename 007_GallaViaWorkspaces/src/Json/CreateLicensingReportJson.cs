namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.DownloadLicensingSnapshotReportV30 (POST /organizations/reports/licensing/csv/download).
    /// </summary>
    public class CreateLicensingReportJson : BaseJson
    {
    }
}
