namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval and storage of organization customization fields
    /// </summary>
    public class OrganizationCustomizationJson : BaseJson
    {
        /// <summary>
        /// Gets or sets Default documents order in view of shared item
        /// </summary>
        [JsonProperty(PropertyName = "vdrDefaultDocOrder")]
        public ApiDocumentOrderVDR? VdrDefaultDocOrder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow user to switch between multiple Workspaces Accounts
        /// </summary>
        [JsonProperty(PropertyName = "allowUserSwitchAccounts")]
        public bool? AllowUserSwitchAccounts { get; set; }

        /// <summary>
        /// Gets or sets documents order in SIC headline. Can be one of the values of ApiDocumentOrderVDR
        /// </summary>
        [JsonProperty(PropertyName = "sicDefaultDocOrder")]
        public ApiDocumentOrderVDR? SicDefaultDocOrder { get; set; }
    }
}
