namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetExceptionByDateLimitV30 (POST /iapp/reports/support/exception/list/bydate).
    /// </summary>
    public class GetExceptionByDateLimitIappJson : BaseJson
    {
    }
}
