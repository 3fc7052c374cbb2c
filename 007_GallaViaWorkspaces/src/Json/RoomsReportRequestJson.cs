/*
 * Request for a page of the rooms report, filtered by ReportFilter and paged by PaginationInfo.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomsReportRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "reportFilter")]
    public ReportFilterJson ReportFilter
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "paginationInfo")]
    public PaginationJson PaginationInfo
    {
        get;
        set;
    }

    /// <summary>
    /// Ascending order is the default, and only an explicit false or null changes it.
    /// </summary>
    [JsonProperty(PropertyName = "orderAscending")]
    public bool? OrderAscending { get; set; } = true;

    /// <summary>
    /// Qualifying with Enums. makes the initializer refer to the enum type rather than to this
    /// property.
    /// </summary>
    [JsonProperty(PropertyName = "roomsReportOrder")]
    public RoomsReportOrder? RoomsReportOrder { get; set; } = Enums.RoomsReportOrder.NAME;
    }
}
