/*
 * Picks transient rooms by guid and by id, plus a from date and a to date, for an activity-history
 * export.
 */
using GallaVia.Workspaces.Json;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ExportActivityHistoryForTransientRoomsJson : BaseJson
    {
        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }

        /// <summary>
        /// Both room sets start empty, so an omitted key gives an empty set rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "roomGuids")]
        public HashSet<String> RoomGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "roomIds")]
        public HashSet<Int32> RoomIds { get; set; } = new HashSet<int>();
    }
}
