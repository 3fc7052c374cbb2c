namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.AddTransientDocumentPermissionRequestV30 (POST /transient/workspace/documents/permissions/requests/add).
    /// </summary>
    public class AddTransientDocumentPermissionRequestJson : BaseJson
    {
    }
}
