/*
 * Holds the settings for editing a SAML identity-provider entry: metadata given inline or by URL,
 * an id, a description and the settings record's uuid.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditSAMLIdpSettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "idpMetaData")]
        public string IdpMetaData { get; set; }

        [JsonProperty(PropertyName = "metadataUrl")]
        public string MetadataUrl { get; set; }

        [JsonProperty(PropertyName = "idpId")]
        public string IdpId { get; set; }

        /// <summary>
        /// Nullable with no initializer, so an absent key leaves it null instead of false.
        /// </summary>
        [JsonProperty(PropertyName = "forceAuthn")]
        public bool? ForceAuthn { get; set; }

        [JsonProperty(PropertyName = "idpDescription")]
        public string IdpDescription { get; set; }

        [JsonProperty(PropertyName = "samlSettingsUUID")]
        public string SamlSettingsUUID { get; set; }
    }
}
