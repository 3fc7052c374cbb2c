/*
 * Lists query names in a HashSet that starts empty, so duplicate names collapse into one entry.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class QueryReportJson : BaseJson
    {
        [JsonProperty(PropertyName = "queriesNames")]
        public HashSet<string> QueriesNames { get; set; } = new HashSet<string>();
    }
}
