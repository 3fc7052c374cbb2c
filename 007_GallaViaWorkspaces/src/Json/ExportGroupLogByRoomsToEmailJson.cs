/*
 * Selects rooms by guid or by id and a date range for a group-log export. Both room sets start
 * empty, so omitted keys give empty sets, not null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExportGroupLogByRoomsToEmailJson : BaseJson
    {
        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }

        [JsonProperty(PropertyName = "roomGuids")]
        public HashSet<String> RoomGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "roomIds")]
        public HashSet<Int32> RoomIds { get; set; } = new HashSet<int>();
    }
}
