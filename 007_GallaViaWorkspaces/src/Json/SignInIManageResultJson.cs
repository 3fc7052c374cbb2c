namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of IManageWorkspaces.SignInIManageWorkspaceV30 (POST /imanage/workspace/signIn).
    /// </summary>
    public class SignInIManageResultJson : BaseJson
    {
    }
}
