namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.GetIManagePathInfoV30 (POST /imanage/workspace/path/info/list).
    /// </summary>
    public class GetIManagePathInfoJson : BaseJson
    {
    }
}
