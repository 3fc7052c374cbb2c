/*
 * Request body that maps the emailAddress and subdomain JSON keys onto two string properties
 * through Newtonsoft attributes; both stay null when absent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// POST /getSAMLIdPMetadata/v1.0
    /// Request
    /// </summary>
    public class GetSAMLIdPMetadataJson : BaseJson
    {
        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; }
        [JsonProperty(PropertyName = "subdomain")]
        public string Subdomain { get; set; }
    }
}
