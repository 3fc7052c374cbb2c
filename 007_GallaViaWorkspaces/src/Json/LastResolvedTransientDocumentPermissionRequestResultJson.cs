namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of TransientWorkspaces.ListLastResolvedTransientDocumentPermissionRequestsV30 (POST /transient/workspace/documents/permissions/requests/listLastResolve).
    /// </summary>
    public class LastResolvedTransientDocumentPermissionRequestResultJson : BaseJson
    {
    }
}
