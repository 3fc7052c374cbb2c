using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents the default parameters for all sorts of Data Connectors
    /// </summary>
    public class ExternalRepositorySettingsDefaultParametersJson : BaseJson
    {
        /// <summary>
        /// API Server to connect to on-premises
        /// </summary>
        [JsonProperty(PropertyName = "defaultConnectorUrl")]
        public string DefaultConnectorUrl { get; set; }
    }
}
