/*
 * External data for one room, identified by numeric id. Items starts empty, and under Newtonsoft's
 * default handling deserialized items are added into that existing set.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomExternalDataJson : BaseJson
    {
        [JsonProperty(PropertyName = "id")]
    public int? Id
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "items")]
    public HashSet<ExternalDataItemJson> Items { get; set; } = new HashSet<ExternalDataItemJson>();
    }
}
