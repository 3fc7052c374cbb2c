namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A free drawing annotation; its data comes from MarkupDocumentAnnotationJson.
    /// </summary>
    public class FreeDrawDocumentAnnotationJson : MarkupDocumentAnnotationJson
    {
    }
}
