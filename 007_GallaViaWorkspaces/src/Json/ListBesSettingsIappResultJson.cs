using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent an item in the list of bes iapp settings
    /// </summary>
    public class ListBesSettingsIappResultJson : BaseJson
    {
        /// <param name="besAddress">BES address</param>
        [JsonProperty(PropertyName = "besAddress")]
        public string BesAddress { set; get; }
        /// <param name="besUsername">BES username</param>
        [JsonProperty(PropertyName = "besUsername")]
        public string BesUsername { set; get; }
        /// <param name="externalTenantId">NSPace external tenant ID</param>
        [JsonProperty(PropertyName = "externalTenantId")]
        public string ExternalTenantId { set; get; }
        /// <param name="besPassword">BES password</param>
        [JsonProperty(PropertyName = "besPassword")]
        public string BesPassword { set; get; }
        /// <param name="besPort">BES port</param>
        [JsonProperty(PropertyName = "besPort")]
        public int? BesPort { set; get; }
        /// <param name="besUiPort">BES UI port</param>
        [JsonProperty(PropertyName = "besUiPort")]
        public int? BesUiPort { set; get; }
        /// <param name="besSettingUUID">BES setting UUID</param>
        [JsonProperty(PropertyName = "besSettingUUID")]
        public string BesSettingUUID { set; get; }
        /// <param name="besUiAddress">BES UI address</param>
        [JsonProperty(PropertyName = "besUiAddress")]
        public string BesUiAddress { set; get; }
    }
}
