/*
 * Reply holding the external data of several rooms in a set that starts empty instead of null.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomsExternalDataJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomsExternalData")]
    public HashSet<RoomExternalDataJson> RoomsExternalData { get; set; } = new HashSet<RoomExternalDataJson>();
    }
}
