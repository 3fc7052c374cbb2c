namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetUserActivityReportCSVV30 (POST /iapp/reports/userActivity/csv/create).
    /// </summary>
    public class CreateUserActivityReportJson : BaseJson
    {
    }
}
