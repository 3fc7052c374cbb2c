namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.DeleteUserDocumentAnnotationV30 (POST /transient/workspace/document/annotations/delete).
    /// </summary>
    public class DeleteTransientDocumentAnnotationsJson : BaseJson
    {
    }
}
