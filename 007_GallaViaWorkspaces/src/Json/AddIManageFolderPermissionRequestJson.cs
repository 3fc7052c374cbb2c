namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.AddTransientFolderPermissionRequestV30 (POST /imanage/workspace/folder/permissions/requests/add).
    /// </summary>
    public class AddIManageFolderPermissionRequestJson : BaseJson
    {
    }
}
