/*
 * Request to roll one or more rooms, named by UUID, back to their state at SnapshotTime, together
 * with the ProblematicUser string.
 */
namespace GallaVia.Workspaces.Json
{
    using System;
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RollbackToSnapshotJson : BaseJson
    {
        /// <summary>
        /// Because this is a set, a UUID listed twice is kept only once.
        /// </summary>
        [JsonProperty(PropertyName = "roomUuids")]
    public HashSet<string> RoomUuids
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "snapshotTime")]
    public DateTime? SnapshotTime
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "problematicUser")]
    public string ProblematicUser
    {
        get;
        set;
    }
    }
}
