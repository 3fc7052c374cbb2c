namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.AddTransientFolderPermissionRequestV30 (POST /transient/workspace/folder/permissions/requests/add).
    /// </summary>
    public class AddTransientFolderPermissionRequestJson : BaseJson
    {
    }
}
