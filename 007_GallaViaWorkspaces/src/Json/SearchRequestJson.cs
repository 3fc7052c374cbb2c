/*
 * General search request that combines a text string, a list of SearchFilterJson entries and
 * optional pagination. It can scope the search by folder, connector or workspace, through UUID
 * strings or numeric IDs. Ordering and location context have presets, so an instance with only a
 * search string is a global, name-ordered search.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SearchRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "searchString")]
        public string SearchString { get; set; }

        /// <summary>
        /// Starts empty, so filters can be appended without a null check; a list keeps their order.
        /// </summary>
        [JsonProperty(PropertyName = "searchFilters")]
        public List<SearchFilterJson> SearchFilters { get; set; } = new List<SearchFilterJson>();

        /// <summary>
        /// Stays null unless a caller supplies a PaginationJson; no default page is built here.
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public PaginationJson Pagination { get; set; }

        [JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; }

        [JsonProperty(PropertyName = "connectorUuid")]
        public string ConnectorUuid { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [JsonProperty(PropertyName = "workspaceId")]
        public int? WorkspaceId { get; set; }

        /// <summary>
        /// Defaults to SearchOrder.NAME with orderAscending false and a GLOBAL location context.
        /// </summary>
        [JsonProperty(PropertyName = "documentOrder")]
        public SearchOrder? DocumentOrder { get; set; } = SearchOrder.NAME;

        [JsonProperty(PropertyName = "orderAscending")]
        public bool? OrderAscending { get; set; } = false;

        [JsonProperty(PropertyName = "locationContext")]
        public SearchContext? LocationContext { get; set; } = SearchContext.GLOBAL;
    }
}
