using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// External IDP available to any user in given tenant
    /// </summary>
    public class ListExternalDPToOrganizationItemJson : BaseJson
    {
        /// <param name="idpIssuer">IDP issuer</param>
        [JsonProperty(PropertyName = "idpIssuer")]
        public string IdpIssuer { set; get; }
        /// <param name="type">IDP type (bbid, oauth2 or adfs)</param>
        [JsonProperty(PropertyName = "type")]
        public ExternalIDPType? Type { set; get; }
        /// <param name="identityProviderId">Identity Provider ID</param>
        [JsonProperty(PropertyName = "identityProviderId")]
        public int? IdentityProviderId { set; get; }
    }
}
