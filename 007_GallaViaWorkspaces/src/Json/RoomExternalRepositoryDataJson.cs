/*
 * Pairs a room's external data with the room's identifier in an external repository. Either part
 * is null when it is missing from the JSON.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomExternalRepositoryDataJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomExternalData")]
    public RoomExternalDataJson RoomExternalData
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "externalIdentifier")]
    public ExternalRepositoryIdResultJson ExternalIdentifier
    {
        get;
        set;
    }
    }
}
