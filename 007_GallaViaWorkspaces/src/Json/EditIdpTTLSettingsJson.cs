/*
 * Has the same keys as EditIdpSettingsJson except identityProviderId. It sends the default TTLs,
 * the default auto-renew flag and the per-client list without naming a provider.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/provider endpoint.
    /// </summary>
    public class EditIdpTTLSettingsJson : BaseJson
    {
        /// <summary>
        /// Pre-created as an empty list. If nothing is added, clientsSettings is written as an
        /// empty array rather than as null.
        /// </summary>
        [JsonProperty(PropertyName = "clientsSettings")]
        public List<EditIdpClientSettingsJson> ClientsSettings { get; set; } = new List<EditIdpClientSettingsJson>();
        
        [JsonProperty(PropertyName = "defaultRefreshTokenTTL")]
        public SimpleNaturalIntegerJson DefaultRefreshTokenTTL { get; set; }
        
        [JsonProperty(PropertyName = "defaultAccessTokenTTL")]
        public SimpleNaturalIntegerJson DefaultAccessTokenTTL { get; set; }

        [JsonProperty(PropertyName = "singleUseAccessTokenTTL")]
        public SimpleNaturalIntegerJson SingleUseAccessTokenTTL { get; set; }
        
        [JsonProperty(PropertyName = "defaultAutoRenewRefreshToken")]
        public bool? DefaultAutoRenewRefreshToken { get; set; }
    }
}
