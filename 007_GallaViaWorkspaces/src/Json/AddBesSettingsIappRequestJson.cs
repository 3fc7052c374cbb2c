/*
 * Request body with an address, port, UI address, UI port and credentials for a server entry, plus
 * an external tenant id. Both ports are nullable ints, so an unset port stays null rather than
 * zero.
 */
namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///     AddBesSettingsIappRequestJson class
    /// </summary>
    public class AddBesSettingsIappRequestJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "besAddress")]
        public string BesAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "besUsername")]
        public string BesUsername { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "externalTenantId")]
        public string ExternalTenantId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "besPassword")]
        public string BesPassword { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "besPort")]
        public int? BesPort { get; set; }

        /// <summary>
        /// The UI port and UI address are separate fields from besPort and besAddress, so each pair
        /// can name a different endpoint.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "besUiPort")]
        public int? BesUiPort { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "besUiAddress")]
        public string BesUiAddress { get; set; }
    }
}
