namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of TransientWorkspaces.CreateNewCommentV30 (POST /transient/workspace/comment/create).
    /// </summary>
    public class CreateNewTransientCommentResultJson : BaseJson
    {
    }
}
