namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.ListCommentsUserMentionV30 (POST /documents/comment/usermention/list).
    /// </summary>
    public class DocumentCommentJson : BaseJson
    {
    }
}
