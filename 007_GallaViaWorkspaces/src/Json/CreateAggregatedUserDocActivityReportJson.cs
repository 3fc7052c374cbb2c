namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.PrepareAggregatedUserDocActivityReportV30 (POST /organizations/reports/userActivity/csv/prepare).
    /// </summary>
    public class CreateAggregatedUserDocActivityReportJson : BaseJson
    {
    }
}
