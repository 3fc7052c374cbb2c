/*
 * A point that also carries an optional line end style, serialized as "style".
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class AnnotationLinePointJson : AnnotationPointJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "style")]
        public AnnotationLineEndStyle? Style { get; set; }
    }
}
