/*
 * Recipients within a room: either everyone, or any mix of Active Directory group GUIDs, domains,
 * groups and individual users.
 */
namespace GallaVia.Workspaces.Json
{
    using System;
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomRecipientsJson : BaseJson
    {
        [JsonProperty(PropertyName = "everyone")]
    public bool? Everyone
    {
        get;
        set;
    }

    /// <summary>
    /// All four collections start empty. The two sets drop repeats, while Domains and Groups are
    /// lists that keep them, so ["a.com","a.com"] stays as two entries.
    /// </summary>
    [JsonProperty(PropertyName = "activeDirectoryGroupsGuids")]
    public HashSet<string> ActiveDirectoryGroupsGuids { get; set; } = new HashSet<string>();

    [JsonProperty(PropertyName = "domains")]
    public List<String> Domains { get; set; } = new List<String>();

    [JsonProperty(PropertyName = "groups")]
    public List<String> Groups { get; set; } = new List<String>();

    [JsonProperty(PropertyName = "users")]
    public HashSet<string> Users { get; set; } = new HashSet<string>();
    }
}
