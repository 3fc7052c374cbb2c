/*
 * Reply pairing room ids with external ids. The set starts empty, so a reply without the key gives
 * an empty set rather than null.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomDalmedexIdsResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomIdsToExternalIds")]
    public HashSet<RoomIdToExternalIdJson> RoomIdsToExternalIds { get; set; } = new HashSet<RoomIdToExternalIdJson>();
    }
}
