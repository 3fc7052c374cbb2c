/*
 * A rectangle given by two corner points, both null until set; nothing here checks that the
 * corners are in the right order.
 */
namespace GallaVia.Workspaces.Json
{
    public class AnnotationRectangleJson : AnnotationFieldBaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "lowerLeftCorner")]
        public AnnotationPointJson LowerLeftCorner { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "upperRightCorner")]
        public AnnotationPointJson UpperRightCorner { get; set; }
    }
}
