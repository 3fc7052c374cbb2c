namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SharePoint.AddSharePointGroupsV30 (POST /sharepoint/groups/add).
    /// </summary>
    public class SharePointGroupListJson : BaseJson
    {
    }
}
