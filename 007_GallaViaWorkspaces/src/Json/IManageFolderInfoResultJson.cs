namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of IManageWorkspaces.GetFolderInfoV30 (POST /imanage/workspace/folders/info/list).
    /// </summary>
    public class IManageFolderInfoResultJson : BaseJson
    {
    }
}
