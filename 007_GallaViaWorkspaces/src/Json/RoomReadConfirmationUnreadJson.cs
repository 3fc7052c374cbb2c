/*
 * Page request for the unread read-confirmation entries of one room, identified by UUID or by
 * numeric id, with ordering and paging options.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomReadConfirmationUnreadJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomUuid")]
    public string RoomUuid
    {
        get;
        set;
    }

    /// <summary>
    /// When the caller sets neither option, the defaults give descending order (OrderAscending
    /// false) sorted by NAME.
    /// </summary>
    [JsonProperty(PropertyName = "orderAscending")]
    public bool? OrderAscending { get; set; } = false;

            /// <summary>
            /// A null PaginationInfo leaves paging unspecified in the request.
            /// </summary>
            [JsonProperty(PropertyName = "paginationInfo")]
    public PaginationJson PaginationInfo
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "roomId")]
    public int? RoomId
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "documentOrder")]
    public ApiDocumentOrderVDR? DocumentOrder { get; set; } = ApiDocumentOrderVDR.NAME;
    }
}
