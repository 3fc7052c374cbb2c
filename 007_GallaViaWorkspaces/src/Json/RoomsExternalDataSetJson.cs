/*
 * Request to store external data for several rooms in the given repository. Unlike
 * RoomsExternalDataJson, this set has no initializer and stays null if it is never set.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomsExternalDataSetJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomsExternalData")]
    public HashSet<RoomExternalDataJson> RoomsExternalData
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "externalRepository")]
    public ExternalRepositoryType? ExternalRepository
    {
        get;
        set;
    }
    }
}
