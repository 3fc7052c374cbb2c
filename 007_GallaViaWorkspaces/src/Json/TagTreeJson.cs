/*
 * A named, typed tag with a list of string values. The list is not initialized, so it is null when
 * the values key is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TagTreeJson : BaseJson
    {
        [JsonProperty(PropertyName = "values")]
        public List<string> Values { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
    }
}
