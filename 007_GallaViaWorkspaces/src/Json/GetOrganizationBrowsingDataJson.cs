namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.ListUserBrowsingDataV30 (POST /organizations/browsing/data/list).
    /// </summary>
    public class GetOrganizationBrowsingDataJson : BaseJson
    {
    }
}
