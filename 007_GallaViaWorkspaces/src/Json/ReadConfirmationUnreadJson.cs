/*
 * Requests a page of unread items with a nested PaginationJson, a sort direction and a document
 * order.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class ReadConfirmationUnreadJson : BaseJson
    {
        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; }
        [JsonProperty(PropertyName = "orderAscending")]
        public Nullable<Boolean> OrderAscending { get; set; } = false;
        /// <summary>
        /// With these starting values, a caller that sets neither member gets OrderAscending false
        /// and DocumentOrder NAME.
        /// </summary>
        [JsonProperty(PropertyName = "documentOrder")]
        public Nullable<ApiDocumentOrderVDR> DocumentOrder { get; set; } = ApiDocumentOrderVDR.NAME;
    }
}
