namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.CreateNewCommentV30 (POST /transient/workspace/comment/create).
    /// </summary>
    public class CreateNewTransientCommentJson : BaseJson
    {
    }
}
