/*
 * Requests an export of users' transient activity history, and both the period and the address set
 * are null until a caller assigns them.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ExportUsersTransientActivityHistoryJson : BaseJson
    {
        [JsonProperty(PropertyName = "datesFilter")]
        public HistoryPeriodJson DatesFilter { get; set; }
        [JsonProperty(PropertyName = "userAddresses")]
        public HashSet<string> UserAddresses { get; set; }
    }
}
