namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.SignInIManageWorkspaceV30 (POST /imanage/workspace/signIn).
    /// </summary>
    public class CreateiManageWorkspaceCredentialsJson : BaseJson
    {
    }
}
