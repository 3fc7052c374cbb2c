namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// An inline text comment annotation; its data comes from MarkupDocumentAnnotationJson.
    /// </summary>
    public class InlineTextDocumentAnnotationJson : MarkupDocumentAnnotationJson
    {
    }
}
