namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.CreateDropboxWorkspaceV30 (POST /transient/workspace/createDropboxWorkspace).
    /// </summary>
    public class CreateDropboxWorkspaceJson : BaseJson
    {
    }
}
