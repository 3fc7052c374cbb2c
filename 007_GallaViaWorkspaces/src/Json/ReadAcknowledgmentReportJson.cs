/*
 * Selects rooms by GUID string and by integer id, each held in a HashSet that starts empty, with a
 * detailedReport flag that starts false.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ReadAcknowledgmentReportJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuids")]
        public HashSet<string> RoomGuids { get; set; } = new HashSet<string>();
        [JsonProperty(PropertyName = "roomIds")]
        public HashSet<int> RoomIds { get; set; } = new HashSet<int>();
        [JsonProperty(PropertyName = "detailedReport")]
        public Nullable<bool> DetailedReport { get; set; } = false;
    }
}
