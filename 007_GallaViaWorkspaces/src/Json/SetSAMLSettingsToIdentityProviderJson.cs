/*
 * Request body binding an identity provider name to SAML settings given by UUID.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SetSAMLSettingsToIdentityProviderJson : BaseJson
    {
        [JsonProperty(PropertyName = "identityProviderName")]
        public string IdentityProviderName { get; set; }

        [JsonProperty(PropertyName = "idpSettingsUUID")]
        public string IdpSettingsUUID { get; set; }
    }
}
