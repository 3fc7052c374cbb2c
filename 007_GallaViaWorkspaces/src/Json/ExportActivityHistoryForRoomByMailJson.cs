/*
 * Selects one room, by guid string or by integer id, and a date range for an activity-history
 * export. All four members are nullable.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class ExportActivityHistoryForRoomByMailJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuid")]
        public String RoomGuid { get; set; }

        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
    }
}
