namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A geometrical object annotation; its data comes from MarkupDocumentAnnotationJson.
    /// </summary>
    public class GeometricalObjectDocumentAnnotationJson : MarkupDocumentAnnotationJson
    {
    }
}
