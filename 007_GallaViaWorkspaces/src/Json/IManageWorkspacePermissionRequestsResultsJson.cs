namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of IManageWorkspaces.ListTransientFolderPermissionRequestsV30 (POST /imanage/workspace/folder/permissions/requests/list).
    /// </summary>
    public class IManageWorkspacePermissionRequestsResultsJson : BaseJson
    {
    }
}
