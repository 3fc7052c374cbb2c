namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.GetPermissionsForIOSV30 (POST /imanage/workspace/documents/permissions/ios).
    /// </summary>
    public class GetIManageDocumentPermissionsForIosJson : BaseJson
    {
    }
}
