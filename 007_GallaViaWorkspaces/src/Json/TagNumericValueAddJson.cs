/*
 * Add and remove entries for numeric tags, each an int? value with its tag name, so a missing
 * tagValue reads as null, not zero.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TagNumericValueAddJson : BaseJson
    {
        [JsonProperty(PropertyName = "tagValue")]
        public int? TagValue { get; set; }
        [JsonProperty(PropertyName = "tagName")]
        public string TagName { get; set; }
    }
    public class TagNumericValueRemoveJson : BaseJson
    {
        [JsonProperty(PropertyName = "tagValue")]
        public int? TagValue { get; set; }
        [JsonProperty(PropertyName = "tagName")]
        public string TagName { get; set; }
    }
}
