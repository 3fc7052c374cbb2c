/*
 * Collects per-room email data in a set that starts empty. Duplicates are judged by
 * RoomEmailDataJson's Equals and GetHashCode.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class EmailBulkDataJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomsEmailData")]
        public HashSet<RoomEmailDataJson> RoomsEmailData { get; set; } = new HashSet<RoomEmailDataJson>();
    }
}
