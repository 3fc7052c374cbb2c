/*
 * Groups report request with a filter object and pagination. Sorting defaults to ascending by
 * GROUP_NAME.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GroupsReportRequestJson : BaseJson
    {
        /// <summary>
        /// Both defaults hold only when the keys are missing from the JSON; explicit nulls override
        /// them.
        /// </summary>
        [JsonProperty(PropertyName = "orderAscending")]
        public bool? OrderAscending { get; set; } = true;
        [JsonProperty(PropertyName = "groupsOrder")]
        public GroupsReportOrder? GroupsOrder { get; set; } = GroupsReportOrder.GROUP_NAME;
        [JsonProperty(PropertyName = "reportFilter")]
        public ReportFilterJson ReportFilter { get; set; }
        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; }
    }
}
