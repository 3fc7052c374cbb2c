/*
 * Requests an activity-history export over a date range for rooms chosen by guid or by id. It can
 * filter by workspace type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExportActivityHistoryForRoomsJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<String> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }

        [JsonProperty(PropertyName = "roomGuids")]
        public HashSet<String> RoomGuids { get; set; } = new HashSet<string>();

        /// <summary>
        /// Defaults to true when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "translateHeaders")]
        public bool? TranslateHeaders { get; set; } = true;

        [JsonProperty(PropertyName = "roomIds")]
        public HashSet<Int32> RoomIds { get; set; } = new HashSet<int>();

        /// <summary>
        /// Defaults to 50000 when the key is absent; an explicit JSON null replaces it with null
        /// under default settings.
        /// </summary>
        [JsonProperty(PropertyName = "resultsLimit")]
        public int? ResultsLimit { get; set; } = 50000;
    }
}
