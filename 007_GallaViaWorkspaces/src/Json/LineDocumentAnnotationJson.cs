namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A line annotation; its data comes from MarkupDocumentAnnotationJson.
    /// </summary>
    public class LineDocumentAnnotationJson : MarkupDocumentAnnotationJson
    {
    }
}
