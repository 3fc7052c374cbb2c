/*
 * Carries a single explicit flag for a room; null means the flag was not supplied.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomExplicitJson : BaseJson
    {
        [JsonProperty(PropertyName = "explicit")]
    public bool? Explicit
    {
        get;
        set;
    }

    }
}
