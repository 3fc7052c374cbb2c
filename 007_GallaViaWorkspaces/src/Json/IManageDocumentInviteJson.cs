namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.InviteV30 (POST /imanage/workspace/documents/invite).
    /// </summary>
    public class IManageDocumentInviteJson : BaseJson
    {
    }
}
