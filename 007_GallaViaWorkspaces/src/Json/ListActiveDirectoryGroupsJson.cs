namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.ListActiveDirectoryGroupsV30 (POST /organizations/activeDirectory/groups/list).
    /// </summary>
    public class ListActiveDirectoryGroupsJson : BaseJson
    {
    }
}
