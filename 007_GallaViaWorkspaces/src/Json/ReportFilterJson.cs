/*
 * Report filter made of six sets that select rooms by GUID or numeric id, Active Directory groups,
 * groups, distribution lists by name, and users by address.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ReportFilterJson : BaseJson
    {
        /// <summary>
        /// Every set starts empty rather than null, so callers can add to any of them directly.
        /// String and int entries collapse by value.
        /// </summary>
        [JsonProperty(PropertyName = "roomGuids")]
        public HashSet<string> RoomGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "roomIds")]
        public HashSet<int> RoomIds { get; set; } = new HashSet<int>();

        [JsonProperty(PropertyName = "activeDirectoryGroupsGuids")]
        public HashSet<string> ActiveDirectoryGroupsGuids { get; set; } = new HashSet<string>();

        /// <summary>
        /// Entries here collapse only by GroupRequestJson's own equality, which is reference
        /// equality unless that type overrides Equals.
        /// </summary>
        [JsonProperty(PropertyName = "groups")]
        public HashSet<GroupRequestJson> Groups { get; set; } = new HashSet<GroupRequestJson>();

        [JsonProperty(PropertyName = "distributionListsNames")]
        public HashSet<string> DistributionListsNames { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "usersAddresses")]
        public HashSet<string> UsersAddresses { get; set; } = new HashSet<string>();
    }
}
