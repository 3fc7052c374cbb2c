/*
 * Selects rooms by GUID or by id, optionally filtered by workspace type names.
 */
namespace GallaVia.Workspaces.Json
{
    using System;
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomListJson : BaseJson
    {
        /// <summary>
        /// Both id lists start empty. Being lists, they keep order and duplicates, unlike the
        /// WorkspaceTypes set.
        /// </summary>
        [JsonProperty(PropertyName = "roomGuids")]
    public List<String> RoomGuids { get; set; } = new List<String>();

    [JsonProperty(PropertyName = "workspaceTypes")]
    public HashSet<String> WorkspaceTypes
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "roomIds")]
    public List<String> RoomIds { get; set; } = new List<String>();
    }
}
