/*
 * Selects users by email, together with a history period, for an export with header translation
 * and a result cap.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UsersToExportJson : BaseJson
    {
        [JsonProperty(PropertyName = "period")]
        public HistoryPeriodJson Period { get; set; }

        [JsonProperty(PropertyName = "userEmails")]
        public HashSet<String> UserEmails { get; set; }

        [JsonProperty(PropertyName = "translateHeaders")]
        public Boolean? TranslateHeaders { get; set; } = true;

        /// <summary>
        /// Caps results at 5000 by default, while UserEmails has no initializer, so it starts null.
        /// </summary>
        [JsonProperty(PropertyName = "resultsLimit")]
        public int? ResultsLimit { get; set; } = 5000;
    }
}
