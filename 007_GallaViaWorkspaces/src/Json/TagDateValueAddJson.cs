/*
 * Two classes with the same shape, a nullable date value and a tag name. TagListJson uses the Add
 * type and TagListRemoveJson uses the Remove type, so add and remove payloads stay distinct types.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TagDateValueAddJson : BaseJson
    {
        [JsonProperty(PropertyName = "tagValue")]
        public DateTime? TagValue { get; set; }
        [JsonProperty(PropertyName = "tagName")]
        public string TagName { get; set; }

    }
    public class TagDateValueRemoveJson : BaseJson
    {
        [JsonProperty(PropertyName = "tagValue")]
        public DateTime? TagValue { get; set; }
        [JsonProperty(PropertyName = "tagName")]
        public string TagName { get; set; }
    }
}
