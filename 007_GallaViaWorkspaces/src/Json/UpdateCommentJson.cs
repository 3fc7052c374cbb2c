namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.UpdateCommentV30 (POST /documents/comment/update).
    /// </summary>
    public class UpdateCommentJson : BaseJson
    {
    }
}
