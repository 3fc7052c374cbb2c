using Newtonsoft.Json;


namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list domains users
    /// </summary>
    public class ListDomainUsersIappJson : BaseJson
    {
        /// <param name="domainName">Name of the domain to list users</param>
        [JsonProperty(PropertyName = "domainName")]
        public string DomainName { set; get; }

        /// <param name="paginationInfo">Pagination Info</param>
        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { set; get; } = new PaginationJson();
    }
}
