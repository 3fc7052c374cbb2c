namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of IManageWorkspaces.GetWorkspaceInfoV30 (POST /imanage/workspace/workspace/info).
    /// </summary>
    public class IManageWorkspaceInfoJson : BaseJson
    {
    }
}
