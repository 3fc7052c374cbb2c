/*
 * Request body for finding organizations by a partial organization name and a subdomain name.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SearchForOrganizationsJson : BaseJson
    {
        [JsonProperty(PropertyName = "organizationPartialName")]
        public string OrganizationPartialName { get; set; }

        [JsonProperty(PropertyName = "subdomainName")]
        public string SubdomainName { get; set; }
    }
}
