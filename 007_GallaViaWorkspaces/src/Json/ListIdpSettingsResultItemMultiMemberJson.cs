using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent an item member in the list of the idp settings
    /// </summary>
    public class ListIdpSettingsResultItemMultiMemberJson : BaseJson
    {
        /// <param name="description">Idp settings description</param>
        [JsonProperty(PropertyName = "description")]
        public string Description { set; get; }
        /// <param name="isActive">Idp status - activated/deactivated</param>
        [JsonProperty(PropertyName = "isActive")]
        public bool? IsActive { set; get; }
        /// <param name="singleUseAccessTokenTTL">Access token single use time to live</param>
        [JsonProperty(PropertyName = "singleUseAccessTokenTTL")]
        public int? SingleUseAccessTokenTTL { set; get; }
        /// <param name="defaultAutoRenewRefreshToken">Default configuration parameter - default auto renew refresh token</param>
        [JsonProperty(PropertyName = "defaultAutoRenewRefreshToken")]
        public bool? DefaultAutoRenewRefreshToken { set; get; }
        /// <param name="identityProviderId">Identity Provider ID</param>
        [JsonProperty(PropertyName = "identityProviderId")]
        public int? IdentityProviderId { set; get; }
        /// <param name="defaultRefreshTokenTTL">Default configuration parameter - default refresh token time to live</param>
        [JsonProperty(PropertyName = "defaultRefreshTokenTTL")]
        public int? DefaultRefreshTokenTTL { set; get; }
        /// <param name="authenticationMethod">Authentication method</param>
        [JsonProperty(PropertyName = "authenticationMethod")]
        public string AuthenticationMethod { set; get; }
        /// <param name="signingAlgorithm">Signing Algorithm</param>
        [JsonProperty(PropertyName = "signingAlgorithm")]
        public SigningAlgorithm? SigningAlgorithm { set; get; }
        /// <param name="defaultAccessTokenTTL">Default configuration parameter - default access token time to live</param>
        [JsonProperty(PropertyName = "defaultAccessTokenTTL")]
        public int? DefaultAccessTokenTTL { set; get; }
        /// <param name="name">Name of idp settings</param>
        [JsonProperty(PropertyName = "name")]
        public string Name { set; get; }
        /// <param name="domains">List of enforced domains</param>
        [JsonProperty(PropertyName = "domains")]
        public List<string> Domains { set; get; } = new List<string>();
        /// <param name="clientsTTLConfig">Customized configuration per client</param>
        [JsonProperty(PropertyName = "clientsTTLConfig")]
        public List<ClientTokenTTLConfigJson> ClientsTTLConfig { set; get; } = new List<ClientTokenTTLConfigJson>();
        /// <param name="isDefault">If the member is default for unregistered domains</param>
        [JsonProperty(PropertyName = "isDefault")]
        public bool? IsDefault { set; get; } = false;
        /// <param name="isBBIdIdpForOrg">Identity Provider enforced for specific Org. Valid only when organization doesnt have GallaVia IDP </param>
        [JsonProperty(PropertyName = "isBBIdIdpForOrg")]
        public bool? IsBBIdIdpForOrg { set; get; } = false;
    }
}
