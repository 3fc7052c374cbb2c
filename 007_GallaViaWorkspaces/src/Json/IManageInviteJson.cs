namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.InviteV30 (POST /imanage/workspace/invite).
    /// </summary>
    public class IManageInviteJson : BaseJson
    {
    }
}
