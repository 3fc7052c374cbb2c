/*
 * Search request for documents scoped by device type, by folder (GUID, numeric ID or path) and by
 * rooms (GUIDs or IDs). It adds a search string, read and starred filters, paging and ordering by
 * enum or tag name. It runs in admin mode unless told otherwise.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
namespace GallaVia.Workspaces.Json
{
    public class SearchDocumentsVdrJson : BaseJson
    {
        /// <summary>
        /// Non-nullable, so an unset instance carries the enum's zero value instead of omitting the
        /// field.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "folderGuid")]
        public string FolderGuid { get; set; }

        [JsonProperty(PropertyName = "orderByTagName")]
        public string OrderByTagName { get; set; }

        /// <summary>
        /// Both room lists start empty rather than null and, being lists, keep the order and any
        /// duplicates the caller adds.
        /// </summary>
        [JsonProperty(PropertyName = "roomGuids")]
        public List<string> RoomGuids { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "roomIds")]
        public List<string> RoomIds { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }

        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "searchString")]
        public string SearchString { get; set; }

        [JsonProperty(PropertyName = "read")]
        public TrueFalseEither? Read { get; set; } = TrueFalseEither.TRUE;

        /// <summary>
        /// Paging defaults to page 0 with 25 items, so a request for the fourth page is pageNumber
        /// 3, covering zero-based items 75 to 99.
        /// </summary>
        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { get; set; } = 0;

        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { get; set; } = 25;

        [JsonProperty(PropertyName = "documentOrder")]
        public ApiDocumentOrderVDR? DocumentOrder { get; set; } = ApiDocumentOrderVDR.NAME;

        [JsonProperty(PropertyName = "starred")]
        public TrueFalseEither? Starred { get; set; } = TrueFalseEither.TRUE;

        [JsonProperty(PropertyName = "orderAscending")]
        public bool? OrderAscending { get; set; } = false;

        /// <summary>
        /// Defaults to true, unlike the other flags here, so a caller who wants a non-admin search
        /// must set it to false.
        /// </summary>
        [JsonProperty(PropertyName = "adminMode")]
        public bool? AdminMode { get; set; } = true;
    }
}
