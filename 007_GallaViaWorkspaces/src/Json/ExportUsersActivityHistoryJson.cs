/*
 * Requests an export of users' activity history for a date period and a set of user addresses,
 * serialized through Newtonsoft.Json.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ExportUsersActivityHistoryJson : BaseJson
    {
        [JsonProperty(PropertyName = "datesFilter")]
        public HistoryPeriodJson DatesFilter { get; set; }
        [JsonProperty(PropertyName = "userAddresses")]
        public HashSet<string> UserAddresses { get; set; }
        /// <summary>
        /// TranslateHeaders defaults to true and ResultsLimit to 5000, while DatesFilter and
        /// UserAddresses stay null until set.
        /// </summary>
        [JsonProperty(PropertyName = "translateHeaders")]
        public bool? TranslateHeaders { get; set; } = true;
        [JsonProperty(PropertyName = "resultsLimit")]
        public int? ResultsLimit { get; set; } = 5000;

    }
}
