namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of IManageWorkspaces.ListLastResolvedTransientFolderPermissionRequestsV30 (POST /imanage/workspace/folder/permissions/requests/listLastResolve).
    /// </summary>
    public class LastResolvedIManageFolderPermissionRequestResultJson : BaseJson
    {
    }
}
