/*
 * Wraps a list of per-room document lists. RoomsList starts empty, so a missing key yields an
 * empty list.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomsDocumentsListJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomsList")]
    public List<RoomDocumentsListJson> RoomsList { get; set; } = new List<RoomDocumentsListJson>();
    }
}
