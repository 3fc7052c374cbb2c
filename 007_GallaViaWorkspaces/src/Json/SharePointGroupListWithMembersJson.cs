namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SharePoint.AddMembersToSharePointGroupsV30 (POST /sharepoint/groups/members/add).
    /// </summary>
    public class SharePointGroupListWithMembersJson : BaseJson
    {
    }
}
