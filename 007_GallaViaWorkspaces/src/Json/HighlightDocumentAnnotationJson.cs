/*
 * Subclass that adds nothing to TextMarkupDocumentAnnotationJson.
 */
namespace GallaVia.Workspaces.Json
{
    public class HighlightDocumentAnnotationJson : TextMarkupDocumentAnnotationJson
    {
    }
}
