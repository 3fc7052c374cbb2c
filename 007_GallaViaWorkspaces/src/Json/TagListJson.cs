/*
 * Tag values to add, split by kind into numeric, free-text and date lists. Each list starts empty,
 * so under default settings a payload filling only one kind still serializes the other two as
 * empty arrays.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TagListJson : BaseJson
    {
        [JsonProperty(PropertyName = "numericValues")]
        public List<TagNumericValueAddJson> NumericValues { get; set; } = new List<TagNumericValueAddJson>();
        [JsonProperty(PropertyName = "freeTextValues")]
        public List<TagStringValueAddJson> FreeTextValues { get; set; } = new List<TagStringValueAddJson>();
        [JsonProperty(PropertyName = "dateValues")]
        public List<TagDateValueAddJson> DateValues { get; set; } = new List<TagDateValueAddJson>();
    }
}
