/*
 * An autocomplete search request: the search text, a search context, pagination, and optional
 * folder, connector and workspace identifiers given as uuids or ints. It also holds a list of
 * filters.
 */
using GallaVia.Workspaces.Enums;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class AutocompleteRequestJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "searchString")]
        public string SearchString { get; set; }

        /// <summary>
        /// Defaults to SearchContext.GLOBAL when the context is omitted.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "locationContext")]
        public SearchContext? LocationContext { get; set; } = SearchContext.GLOBAL;

        /// <summary>
        /// Has no initializer, unlike LocationContext and SearchFilters, so it may be null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "pagination")]
        public PaginationJson Pagination { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "connectorUuid")]
        public string ConnectorUuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceId")]
        public int? WorkspaceId { get; set; }

        /// <summary>
        /// Starts empty, so a request without filters serializes as an empty array rather than
        /// null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "searchFilters")]
        public List<SearchFilterJson> SearchFilters { get; set; } = new List<SearchFilterJson>();
    }
}
