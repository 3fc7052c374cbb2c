/*
 * Matches one room id to its external id, with both held as strings. RoomDalmedexIdsResultJson
 * holds a set of these pairs.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomIdToExternalIdJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalId")]
    public string ExternalId
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "id")]
    public string Id
    {
        get;
        set;
    }
    }
}
