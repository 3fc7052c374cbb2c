/*
 * Holds an optional from/to DateTime pair; either bound is null when omitted.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class HistoryPeriodJson : BaseJson
    {
        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }
        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }
    }
}
