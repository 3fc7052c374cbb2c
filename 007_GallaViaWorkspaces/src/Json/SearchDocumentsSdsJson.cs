/*
 * Search request for documents, with a free-text string, workspace types and paging. It has
 * three-way read, hidden and starred filters and a sort order with direction. Every option except
 * the search string and workspace types has a preset, so a bare instance is already a complete
 * query.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
namespace GallaVia.Workspaces.Json
{
    public class SearchDocumentsSdsJson : BaseJson
    {
        [JsonProperty(PropertyName = "searchString")]
        public string SearchString { get; set; }

        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "includeStarredTransientDocuments")]
        public bool? IncludeStarredTransientDocuments { get; set; } = false;

        /// <summary>
        /// Read, hidden and starred all default to TrueFalseEither.TRUE, and a caller must change
        /// them to widen or flip the match.
        /// </summary>
        [JsonProperty(PropertyName = "read")]
        public TrueFalseEither? Read { get; set; } = TrueFalseEither.TRUE;

        /// <summary>
        /// Paging starts at page 0 with 25 per page, so the third page is pageNumber 2, covering
        /// items 50 to 74 counted from zero.
        /// </summary>
        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { get; set; } = 0;

        [JsonProperty(PropertyName = "hidden")]
        public TrueFalseEither? Hidden { get; set; } = TrueFalseEither.TRUE;

        [JsonProperty(PropertyName = "starred")]
        public TrueFalseEither? Starred { get; set; } = TrueFalseEither.TRUE;

        /// <summary>
        /// Defaults to false, which, with the NAME order below, gives a descending name sort unless
        /// overridden.
        /// </summary>
        [JsonProperty(PropertyName = "orderAscending")]
        public bool? OrderAscending { get; set; } = false;

        [JsonProperty(PropertyName = "allStarredDocuments")]
        public bool? AllStarredDocuments { get; set; } = false;

        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { get; set; } = 25;

        [JsonProperty(PropertyName = "documentOrder")]
        public ApiDocumentOrderSDS? DocumentOrder { get; set; } = ApiDocumentOrderSDS.NAME;
    }
}
