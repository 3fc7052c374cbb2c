using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list all Active Directory groups suggestions
    /// </summary>
    public class ListExistingActiveDirectoryGroupsSuggestionsJson : BaseJson
    {
        /// <param name="partialName">Partial name of the group, should start with group prefix</param>
        [JsonProperty(PropertyName = "partialName")]
        public string PartialName { set; get; }
        /// <param name="paginationInfo">Pagination Info</param>
        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { set; get; }
    }
}
