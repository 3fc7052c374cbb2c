/*
 * A base for log queries: a before and after time window plus pagination, all null until set, with
 * pagination not preallocated.
 */
using System;

namespace GallaVia.Workspaces.Json
{
    public class BaseLogJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "before")]
        public DateTime? Before { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "after")]
        public DateTime? After { get; set; }
    }
}
