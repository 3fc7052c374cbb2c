namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.CreateNewCommentV30 (POST /documents/comment/create).
    /// </summary>
    public class CreateNewCommentResultJson : BaseJson
    {
    }
}
