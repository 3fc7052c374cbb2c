/*
 * Add and remove entries for free-text tags, used by TagListJson and TagListRemoveJson. Both the
 * value and the name are strings and may be null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TagStringValueAddJson : BaseJson
    {
        [JsonProperty(PropertyName = "tagValue")]
        public string TagValue { get; set; }
        [JsonProperty(PropertyName = "tagName")]
        public string TagName { get; set; }
    }
    public class TagStringValueRemoveJson : BaseJson
    {
        [JsonProperty(PropertyName = "tagValue")]
        public string TagValue { get; set; }
        [JsonProperty(PropertyName = "tagName")]
        public string TagName { get; set; }
    }
}
