/*
 * Has the same shape as the specific-users activity export: a set of user emails and a from date
 * and a to date. The set has no initializer, so it is null when absent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExportExchangeSpecificUsersActivityHistoryByMailJson : BaseJson
    {
        [JsonProperty(PropertyName = "userEmails")]
        public HashSet<String> UserEmails { get; set; }

        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }
    }
}
