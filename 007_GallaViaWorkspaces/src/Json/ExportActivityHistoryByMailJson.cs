/*
 * Bounds an activity-history export by a from date and a to date; either may be null.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExportActivityHistoryByMailJson : BaseJson
    {
        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }
    }
}
