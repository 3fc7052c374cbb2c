namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.UpdateCommentV30 (POST /transient/workspace/comment/update).
    /// </summary>
    public class UpdateTransientCommentJson : BaseJson
    {
    }
}
