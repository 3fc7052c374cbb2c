using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list distribution list
    /// </summary>
    public class ListDistributionlistsJson : BaseJson
    {
        /// <param name="pagination">Pagination Info</param>
        [JsonProperty(PropertyName = "pagination")]
        public PaginationJson Pagination { set; get; }
        /// <param name="distributionlistsOrder">Optional. Specify the paging order. Default: NAME</param>
        [JsonProperty(PropertyName = "distributionlistsOrder")]
        public DistributionlistsOrder? DistributionlistsOrder { set; get; } = Enums.DistributionlistsOrder.NAME;
        /// <param name="includeMemebers">Optional. Whether to include distribution list members in the response. Default: false</param>
        [JsonProperty(PropertyName = "includeMemebers")]
        public bool? IncludeMemebers { set; get; } = false;
        /// <param name="ascending">Optional. The paging order. Default: true</param>
        [JsonProperty(PropertyName = "ascending")]
        public bool? Ascending { set; get; } = true;
        /// <param name="groupTypeRequest">Optional. Distribution list type. Default: ALL</param>
        [JsonProperty(PropertyName = "groupTypeRequest")]
        public GroupTypeRequest? GroupTypeRequest { set; get; } = Enums.GroupTypeRequest.ALL;
    }
}
