/*
 * Request for the rooms that match a set of external ids within the given repository type.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomDalmedexIdsGetJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalIds")]
    public HashSet<string> ExternalIds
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

    /// <summary>
    /// The flag stays false unless the caller sets it, so deleted rooms have to be asked for
    /// explicitly.
    /// </summary>
    [JsonProperty(PropertyName = "includeDeleted")]
    public bool? IncludeDeleted { get; set; } = false;
    }
}
