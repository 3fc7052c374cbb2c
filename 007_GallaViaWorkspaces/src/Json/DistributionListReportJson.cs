namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Iapp.GetDistributionListsReportV30 (POST /iapp/reports/support/organization/distributionList/list).
    /// </summary>
    public class DistributionListReportJson : BaseJson
    {
    }
}
