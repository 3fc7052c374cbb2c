namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Adds no fields; all data comes from TextMarkupDocumentAnnotationJson.
    /// </summary>
    public class StrikeoutDocumentAnnotationJson : TextMarkupDocumentAnnotationJson
    {
    }
}
