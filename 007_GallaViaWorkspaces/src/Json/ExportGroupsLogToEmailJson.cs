/*
 * Selects groups by integer id and a date range for a group-log export. The id set has no
 * initializer and is null when absent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExportGroupsLogToEmailJson : BaseJson
    {
        [JsonProperty(PropertyName = "groupIds")]
        public HashSet<Int32> GroupIds { get; set; }

        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }
    }
}
