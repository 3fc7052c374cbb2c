/*
 * Request for the external data of rooms, by numeric id, in one repository type. Ids starts empty,
 * and repeated ids collapse into one.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomsExternalDataGetJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalRepository")]
    public ExternalRepositoryType? ExternalRepository
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "ids")]
    public HashSet<int> Ids { get; set; } = new HashSet<int>();
    }
}
