namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of IManageWorkspaces.ListLastResolvedTransientDocumentPermissionRequestsV30 (POST /imanage/workspace/documents/permissions/requests/listLastResolve).
    /// </summary>
    public class LastResolvedIManageDocumentPermissionRequestResultJson : BaseJson
    {
    }
}
