namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.GetWorkspaceInfoV30 (POST /imanage/workspace/workspace/info).
    /// </summary>
    public class GetIManageWorkspaceInfoJson : BaseJson
    {
    }
}
