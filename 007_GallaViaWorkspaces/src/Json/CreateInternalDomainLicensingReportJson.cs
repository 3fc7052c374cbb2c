namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.DownloadInternalDomainLicensingReportV30 (POST /organizations/reports/InternalDomainLicensing/csv/download).
    /// </summary>
    public class CreateInternalDomainLicensingReportJson : BaseJson
    {
    }
}
