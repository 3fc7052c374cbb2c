/*
 * Removal counterpart of TagListJson, built from the Remove variants of the numeric, free-text and
 * date value types. All three lists start empty, so callers can add entries directly without
 * creating them first.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TagListRemoveJson : BaseJson
    {
        [JsonProperty(PropertyName = "freeTextValues")]
        public List<TagStringValueRemoveJson> FreeTextValues { get; set; } = new List<TagStringValueRemoveJson>();
        [JsonProperty(PropertyName = "numericValues")]
        public List<TagNumericValueRemoveJson> NumericValues { get; set; } = new List<TagNumericValueRemoveJson>();
        [JsonProperty(PropertyName = "dateValues")]
        public List<TagDateValueRemoveJson> DateValues { get; set; } = new List<TagDateValueRemoveJson>();
    }
}
