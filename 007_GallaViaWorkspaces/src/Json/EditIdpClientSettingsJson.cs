/*
 * Holds one client's token settings, keyed by ClientId: two TTLs typed as SimpleNaturalIntegerJson
 * objects and a nullable auto-renew flag. EditIdpSettingsJson and EditIdpTTLSettingsJson each
 * carry a list of these.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/provider endpoint.
    /// </summary>
    public class EditIdpClientSettingsJson : BaseJson
    {
        /// <summary>
        /// Names the client that these per-client values belong to, as distinct from the Default
        /// fields of the containing request.
        /// </summary>
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }
        
        [JsonProperty(PropertyName = "refreshTokenTTL")]
        public SimpleNaturalIntegerJson RefreshTokenTTL { get; set; }
        
        [JsonProperty(PropertyName = "autoRenewRefreshToken")]
        public bool? AutoRenewRefreshToken { get; set; }
        
        [JsonProperty(PropertyName = "accessTokenTTL")]
        public SimpleNaturalIntegerJson AccessTokenTTL { get; set; }
    }
}
