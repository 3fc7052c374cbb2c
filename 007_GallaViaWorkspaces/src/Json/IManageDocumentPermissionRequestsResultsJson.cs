namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of IManageWorkspaces.ListTransientDocumentsPermissionRequestsV30 (POST /imanage/workspace/documents/permissions/requests/list).
    /// </summary>
    public class IManageDocumentPermissionRequestsResultsJson : BaseJson
    {
    }
}
