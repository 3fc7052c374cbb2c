namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.CheckForCredentialV30 (POST /transient/workspace/hasDropboxAccessToken).
    /// </summary>
    public class GetDropboxWorkspaceJson : BaseJson
    {
    }
}
