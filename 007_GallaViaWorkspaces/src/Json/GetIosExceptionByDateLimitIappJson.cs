namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetIOSExceptionByDateLimitV30 (POST /iapp/reports/support/exception/ios/list/bydate).
    /// </summary>
    public class GetIosExceptionByDateLimitIappJson : BaseJson
    {
    }
}
