using Newtonsoft.Json;

/// <summary>
/// Json responsible for IAPP parameters.
/// </summary>
namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json for BES settings for PUT:/v5/enterprise/setup and PUT:/v5/iapp/organization/settings
    /// </summary>
    public class EditBesSettingsIappRequestJson: BaseJson
    {
        /// <summary>
        /// Server connection settings for the BES; address and port are paired with the UI address
        /// and port below.
        /// </summary>
        [JsonProperty(PropertyName = "besAddress")] 
        public string BesAddress { get; set; }

        [JsonProperty(PropertyName = "besUsername")]
        public string BesUsername { get; set; }

        /// <summary>
        /// The attribute sits above the doc comment, so the comment is not attached as
        /// documentation by the compiler.
        /// </summary>
        [JsonProperty(PropertyName = "externalTenantId")]
        /// <summary>
        /// The API certificate's external tenant Id.
        /// Mandatory in Server BES, Optional in Cloud BES
        /// </summary>
        public string ExternalTenantId { get; set; }

        /// <summary>
        /// Carried in plain form in the request; avoid logging.
        /// </summary>
        [JsonProperty(PropertyName = "besPassword")]
        public string BesPassword { get; set; }

        /// <summary>
        /// Both ports are nullable, so each can be left out on its own.
        /// </summary>
        [JsonProperty(PropertyName = "besPort")]
        public int? BesPort { get; set; }

        [JsonProperty(PropertyName = "besUiPort")]
        public int? BesUiPort { get; set; }

        /// <summary>
        /// The organization settings organization ID.
        /// Mandatory in Server BES, Optional in Cloud BES.
        /// </summary>
        [JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        [JsonProperty(PropertyName = "besUiAddress")]
        public string BesUiAddress { get; set; }

        /// <summary>
        /// Identifies which stored BES settings are edited.
        /// </summary>
        [JsonProperty(PropertyName = "besSettingsUUID")]
        public string BesSettingsUUID { get; set; }
    }
}
