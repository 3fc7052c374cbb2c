/*
 * Wraps a single annotation URL string under the key "annotationURL".
 */
namespace GallaVia.Workspaces.Json
{
    public class AnnotationURLJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "annotationURL")]
        public string AnnotationURL { get; set; }
    }
}
