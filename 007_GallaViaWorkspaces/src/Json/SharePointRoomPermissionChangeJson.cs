namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SharePoint.EditWorkspacePermissionsV30 (POST /sharepoint/rooms/permissions/edit).
    /// </summary>
    public class SharePointRoomPermissionChangeJson : BaseJson
    {
    }
}
