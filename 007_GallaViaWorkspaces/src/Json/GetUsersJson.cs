/*
 * Paged user listing request with an optional sort key, a sort direction, a sender-only switch and
 * a role filter string.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetUsersJson : BaseJson
    {
        [JsonProperty(PropertyName = "pagination")]
        public PaginationJson Pagination { get; set; }
        [JsonProperty(PropertyName = "getUsersOrder")]
        public UsersOrder? GetUsersOrder { get; set; }
        /// <summary>
        /// If the JSON omits onlySenders or ascending, the initializers leave false and true. An
        /// explicit null still clears them.
        /// </summary>
        [JsonProperty(PropertyName = "onlySenders")]
        public bool? OnlySenders { get; set; } = false;
        [JsonProperty(PropertyName = "ascending")]
        public bool? Ascending { get; set; } = true;
        [JsonProperty(PropertyName = "getOnlyRole")]
        public string GetOnlyRole { get; set; }
    }
}
