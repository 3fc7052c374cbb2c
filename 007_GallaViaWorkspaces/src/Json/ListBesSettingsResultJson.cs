using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent an item in the list of the BES settings
    /// </summary>
    public class ListBesSettingsResultJson : BaseJson
    {
        /// <param name="besAddress">BES address</param>
        [JsonProperty(PropertyName = "besAddress")]
        public string BesAddress { set; get; }
        /// <param name="besPort">BES port</param>
        [JsonProperty(PropertyName = "besPort")]
        public int? BesPort { set; get; }
        /// <param name="besUiPort">BES UI port</param>
        [JsonProperty(PropertyName = "besUiPort")]
        public int? BesUiPort { set; get; }
        /// <param name="adIntegrationEnabled">AD Integration enabled</param>
        [JsonProperty(PropertyName = "adIntegrationEnabled")]
        public bool? AdIntegrationEnabled { set; get; }
        /// <param name="besExternalTenantId">BES external tenant ID</param>
        [JsonProperty(PropertyName = "besExternalTenantId")]
        public string BesExternalTenantId { set; get; }
        /// <param name="besUiAddress">BES UI address</param>
        [JsonProperty(PropertyName = "besUiAddress")]
        public string BesUiAddress { set; get; }
    }
}
