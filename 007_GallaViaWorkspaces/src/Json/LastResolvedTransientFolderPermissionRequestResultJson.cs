namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of TransientWorkspaces.ListLastResolvedTransientFolderPermissionRequestsV30 (POST /transient/workspace/folder/permissions/requests/listLastResolve).
    /// </summary>
    public class LastResolvedTransientFolderPermissionRequestResultJson : BaseJson
    {
    }
}
