namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetBillingReportCSVV30 (POST /iapp/reports/billing/csv/create).
    /// </summary>
    public class CreateBillingReportJson : BaseJson
    {
    }
}
