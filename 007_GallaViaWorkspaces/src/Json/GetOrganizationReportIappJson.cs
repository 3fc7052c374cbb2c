namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetAllTagsV30 (POST /iapp/reports/support/organization/tags/list).
    /// </summary>
    public class GetOrganizationReportIappJson : BaseJson
    {
    }
}
