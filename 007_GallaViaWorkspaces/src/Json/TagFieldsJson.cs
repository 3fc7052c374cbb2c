/*
 * Wraps a tag-field list that starts empty, so an absent tags key leaves an empty list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TagFieldsJson : BaseJson
    {
        [JsonProperty(PropertyName = "tags")]
        public List<TagFieldJson> Tags { get; set; } = new List<TagFieldJson>();
    }
}
