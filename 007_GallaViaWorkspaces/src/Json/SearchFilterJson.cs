/*
 * One search filter, pairing a SearchFilter kind with its string value, used in
 * SearchRequestJson's filter list.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SearchFilterJson : BaseJson
    {
        /// <summary>
        /// Defaults to WORKSPACE, so a filter built with only a value targets that kind.
        /// </summary>
        [JsonProperty(PropertyName = "filterName")]
        public SearchFilter? FilterName { get; set; } = SearchFilter.WORKSPACE;

        [JsonProperty(PropertyName = "filterValue")]
        public string FilterValue { get; set; }
    }
}
