namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.ShareUserDocumentAnnotationV30 (POST /transient/workspace/annotations/share).
    /// </summary>
    public class ShareTransientDocumentAnnotationJson : BaseJson
    {
    }
}
