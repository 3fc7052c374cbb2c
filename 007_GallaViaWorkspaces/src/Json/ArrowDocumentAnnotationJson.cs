/*
 * An arrow markup annotation that adds a beginning point and an end point to its base type; both
 * points start null.
 */
namespace GallaVia.Workspaces.Json
{
    public class ArrowDocumentAnnotationJson : MarkupDocumentAnnotationJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "endPoint")]
        public AnnotationPointJson EndPoint { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "beginningPoint")]
        public AnnotationPointJson BeginningPoint { get; set; }
    }
}
