/*
 * Names users by email and bounds the export by a from date and a to date. The email set keeps one
 * copy of each exact, case-sensitive string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExportActivityHistorySpecificUsersByMailJson : BaseJson
    {
        [JsonProperty(PropertyName = "userEmails")]
        public HashSet<String> UserEmails { get; set; }

        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }
    }
}
