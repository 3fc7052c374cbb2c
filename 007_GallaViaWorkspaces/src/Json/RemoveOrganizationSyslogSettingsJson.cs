using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body that removes the syslog settings of the organization given by OrganizationId.
    /// </summary>
    public class RemoveOrganizationSyslogSettingsJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the organization unique numeric identifier.
        /// </summary>
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }
    }
}
