using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list domains for the tenant
    /// </summary>
    public class ListDomainsJson : BaseJson
    {
        /// <param name="pagination">Pagination Info</param>
        [JsonProperty(PropertyName = "pagination")]
        public PaginationJson Pagination { set; get; }
        /// <param name="domainsOrder">Optional. Specify the paging order. Default: ADDRESS</param>
        [JsonProperty(PropertyName = "domainsOrder")]
        public DomainsOrder? DomainsOrder { set; get; } = Enums.DomainsOrder.ADDRESS;
        /// <param name="ascending">Optional. The paging order. Default: true</param>
        [JsonProperty(PropertyName = "ascending")]
        public bool? Ascending { set; get; } = true;
    }
}
