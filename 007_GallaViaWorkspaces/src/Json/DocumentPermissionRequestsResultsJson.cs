namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.ListDocumentsPermissionRequestsV30 (POST /documents/permissions/requests/list).
    /// </summary>
    public class DocumentPermissionRequestsResultsJson : BaseJson
    {
    }
}
