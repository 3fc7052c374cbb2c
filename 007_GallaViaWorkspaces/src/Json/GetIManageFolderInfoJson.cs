namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.GetFolderInfoV30 (POST /imanage/workspace/folders/info/list).
    /// </summary>
    public class GetIManageFolderInfoJson : BaseJson
    {
    }
}
