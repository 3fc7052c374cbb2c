/*
 * Carries identity provider token settings: default TTLs for refresh, access and single-use
 * tokens, a default auto-renew flag, and a list of per-client entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/provider endpoint.
    /// </summary>
    public class EditIdpSettingsJson : BaseJson
    {
        /// <summary>
        /// Starts as an empty list rather than null, so entries can be added at once. Each entry is
        /// an EditIdpClientSettingsJson.
        /// </summary>
        [JsonProperty(PropertyName = "clientsSettings")]
        public List<EditIdpClientSettingsJson> ClientsSettings { get; set; } = new List<EditIdpClientSettingsJson>();

        [JsonProperty(PropertyName = "defaultRefreshTokenTTL")]
        public SimpleNaturalIntegerJson DefaultRefreshTokenTTL { get; set; }
        
        [JsonProperty(PropertyName = "defaultAccessTokenTTL")]
        public SimpleNaturalIntegerJson DefaultAccessTokenTTL { get; set; }
        
        [JsonProperty(PropertyName = "defaultAutoRenewRefreshToken")]
        public bool? DefaultAutoRenewRefreshToken { get; set; }
        
        [JsonProperty(PropertyName = "singleUseAccessTokenTTL")]
        public SimpleNaturalIntegerJson SingleUseAccessTokenTTL { get; set; }
        
        /// <summary>
        /// The only key not shared with EditIdpTTLSettingsJson, which otherwise has the same keys.
        /// </summary>
        [JsonProperty(PropertyName = "identityProviderId")]
        public int? IdentityProviderId { get; set; }
    }
}
