/*
 * Carries the filters, paging and sort order of a user report export by mail, serialized by
 * Newtonsoft.Json under the JsonProperty names.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ExportUserReportByMailJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuids")]
        public HashSet<string> RoomGuids { get; set; } = new HashSet<string>();
        [JsonProperty(PropertyName = "roomIds")]
        public HashSet<string> RoomIds { get; set; } = new HashSet<string>();
        /// <summary>
        /// Paging defaults to page 0 with page size int.MaxValue (2147483647), and every filter
        /// starts as an empty collection rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { get; set; } = 0;
        [JsonProperty(PropertyName = "usersReportOrder")]
        public UsersReportOrder? UsersReportOrder { get; set; } = Enums.UsersReportOrder.USER_NAME;
        /// <summary>
        /// These lists keep duplicates and order, while the HashSet filters drop a repeated string,
        /// compared case-sensitively.
        /// </summary>
        [JsonProperty(PropertyName = "groupsFilterGroupNames")]
        public List<string> GroupsFilterGroupNames { get; set; } = new List<string>();
        [JsonProperty(PropertyName = "groupsFilterRoomIds")]
        public List<string> GroupsFilterRoomIds { get; set; } = new List<string>();
        /// <summary>
        /// With no settings, the report is ordered by USER_NAME with OrderAscending false.
        /// </summary>
        [JsonProperty(PropertyName = "orderAscending")]
        public bool? OrderAscending { get; set; } = false;
        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { get; set; } = int.MaxValue;
        [JsonProperty(PropertyName = "distributionListsNames")]
        public HashSet<string> DistributionListsNames { get; set; } = new HashSet<string>();
        [JsonProperty(PropertyName = "usersAddresses")]
        public HashSet<string> UsersAddresses { get; set; } = new HashSet<string>();
    }
}
