namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.DeleteCommentV30 (POST /transient/workspace/comment/delete).
    /// </summary>
    public class DeleteTransientCommentJson : BaseJson
    {
    }
}
