/*
 * Nullable float coordinates serialized as "x" and "y"; each stays null until it is set or read
 * from JSON.
 */
namespace GallaVia.Workspaces.Json
{
    public class AnnotationPointJson : AnnotationFieldBaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "x")]
        public float? X { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "y")]
        public float? Y { get; set; }
    }
}
