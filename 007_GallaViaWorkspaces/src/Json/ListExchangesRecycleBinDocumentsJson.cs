using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to get all deleted documents from both external and non-external documents.
    /// The API 'listRecycleBinDocumentsAPI' returns documents from internal-repository and 'listExchangesRecycleBinDocumentsAPI'
    /// returns documents in external repository.
    /// </summary>
    public class ListExchangesRecycleBinDocumentsJson : BaseJson
    {
        /// <param name="pagination">Pagination Info</param>
        [JsonProperty(PropertyName = "pagination")]
        public PaginationJson Pagination { set; get; }
        /// <param name="orderBy">Specify the paging order. Default: DISPLAY_NAME</param>
        [JsonProperty(PropertyName = "orderBy")]
        public RecycleBinExchangeDocumentsOrder? OrderBy { set; get; } = Enums.RecycleBinExchangeDocumentsOrder.DISPLAY_NAME;
        /// <param name="ascending">The paging order. Default: true</param>
        [JsonProperty(PropertyName = "ascending")]
        public bool? Ascending { set; get; } = true;
    }
}
