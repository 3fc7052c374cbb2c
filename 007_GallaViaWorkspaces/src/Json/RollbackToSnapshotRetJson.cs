/*
 * Reply to a rollback that gives the item count in NumItems, which is null when the key is absent.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RollbackToSnapshotRetJson : BaseJson
    {
        [JsonProperty(PropertyName = "numItems")]
    public int? NumItems
    {
        get;
        set;
    }
    }
}
