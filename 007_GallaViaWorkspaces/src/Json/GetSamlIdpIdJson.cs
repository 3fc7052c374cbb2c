using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// POST /getSamlIdpId/v1.0
    /// Request
    /// Returns the IDP ID for the given email address
    /// </summary>
    public class GetSamlIdpIdJson : BaseJson
    {
        /// <summary>
        /// Email of the request user
        /// </summary>
        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; }
        /// <summary>
        /// Subdomain of the request user
        /// </summary>
        [JsonProperty(PropertyName = "subdomain")]
        public string Subdomain { get; set; }
    }
}
