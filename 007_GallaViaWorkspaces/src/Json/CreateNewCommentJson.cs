namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.CreateNewCommentV30 (POST /documents/comment/create).
    /// </summary>
    public class CreateNewCommentJson : BaseJson
    {
    }
}
