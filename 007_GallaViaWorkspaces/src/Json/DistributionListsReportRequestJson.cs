/*
 * Requests a distribution lists report with a filter, pagination info and an ordering. The filter
 * and pagination objects are null until set.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class DistributionListsReportRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.REPORT_FILTER)]
        public ReportFilterJson ReportFilter { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.PAGINATION_INFO)]
        public PaginationJson PaginationInfo { get; set; }
        /// <summary>
        /// The order defaults to NAME and OrderAscending defaults to true, so a new request sorts
        /// ascending by name unless the caller changes either field.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DISTRIBUTION_LISTS_ORDER)]
        public DistributionListsReportOrder? DistributionListsOrder { get; set; } = Enums.DistributionListsReportOrder.NAME;
         [JsonProperty(PropertyName = WorkspacesSdkHelper.ORDER_ASCENDING)]
        public bool? OrderAscending { get; set; } = true;
    }
}
