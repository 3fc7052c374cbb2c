/*
 * Names users by email in a set that keeps one copy of each exact string, plus a from date and a
 * to date, for a transient activity export. The set is null when absent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExportSpecificUsersTransientActivityHistoryByMailJson : BaseJson
    {
        [JsonProperty(PropertyName = "userEmails")]
        public HashSet<String> UserEmails { get; set; }

        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }
    }
}
