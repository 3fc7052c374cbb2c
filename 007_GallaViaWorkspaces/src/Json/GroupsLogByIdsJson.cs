/*
 * Paged group log query over a HashSet of integer group ids, which drops duplicates, with optional
 * from and to dates.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GroupsLogByIdsJson : BaseJson
    {
        [JsonProperty(PropertyName = "groupIds")]
        public HashSet<int> GroupIds { get; set; }
        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }
        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; }
        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }
    }
}
