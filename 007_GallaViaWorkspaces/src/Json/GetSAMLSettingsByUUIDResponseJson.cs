using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// POST /getSAMLSettingsByUUID/v1.0
    /// Response
    /// </summary>
    public class GetSAMLSettingsByUUIDResponseJson : BaseJson
    {
        /// <summary>
        /// For defining the IDP settings for direct xml download
        /// Will be null for metadata URL settings
        /// </summary>
        [JsonProperty(PropertyName = "idpMetadata")]
        public string IdpMetadata { get; set; }
        /// <summary>
        /// For defining the IDP settings for metadata URL
        /// Will be null for xml download settings
        /// </summary>
        [JsonProperty(PropertyName = "metadataUrl")]
        public string MetadataUrl { get; set; }
        /// <summary>
        /// Unique ID for the IDP
        /// </summary>
        [JsonProperty(PropertyName = "idpId")]
        public string IdpId { get; set; }
        /// <summary>
        /// Flag if ForceAuthn is enabled
        /// By default ForceAuthn is set true, meaning users from IDP will be prompted every-time they access GALLAVIA WORKSPACES
        /// Setting it to false will skip this prompt
        /// Note : ForceAuthn can be true or false irrespective of idpMetadata or metadataUrl config
        /// </summary>
        [JsonProperty(PropertyName = "forceAuthn")]
        public bool? ForceAuthn { get; set; }
        /// <summary>
        /// Description available for the combination of IDP ID and UUID
        /// </summary>
        [JsonProperty(PropertyName = "idpDescription")]
        public string IdpDescription { get; set; }
        /// <summary>
        /// Unique ID for the idp and metadata combination
        /// </summary>
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }
    }
}
