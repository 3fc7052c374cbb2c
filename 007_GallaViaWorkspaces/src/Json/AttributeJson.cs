/*
 * A name and value pair of strings, serialized as "name" and "value", both null until set.
 */
namespace GallaVia.Workspaces.Json
{
    public class AttributeJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
