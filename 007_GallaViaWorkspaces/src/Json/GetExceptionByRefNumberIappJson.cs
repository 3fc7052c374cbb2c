namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetExceptionByRefNumberV30 (POST /iapp/reports/support/exception/list).
    /// </summary>
    public class GetExceptionByRefNumberIappJson : BaseJson
    {
    }
}
