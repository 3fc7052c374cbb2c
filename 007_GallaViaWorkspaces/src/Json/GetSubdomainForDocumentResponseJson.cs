/*
 * Response body whose only member of its own is a subdomain name string.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetSubdomainForDocumentResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "subdomainName")]
        public string SubdomainName { get; set; }
    }
}
