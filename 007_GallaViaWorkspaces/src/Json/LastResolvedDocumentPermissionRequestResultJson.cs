namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.ListLastResolvedDocumentPermissionRequestsV30 (POST /documents/permissions/requests/listLastResolve).
    /// </summary>
    public class LastResolvedDocumentPermissionRequestResultJson : BaseJson
    {
    }
}
