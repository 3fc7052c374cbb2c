namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for receiving list of audit logs
    /// </summary>
    public class OrganizationAuditListJson : BaseJson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationAuditListJson"/> class.
        /// </summary>
        public OrganizationAuditListJson()
        {
            // Starts with an empty list so a response without "reports" still gives an empty list
            // rather than null. Newtonsoft.Json fills this existing list when the key is present,
            // but an explicit null in the JSON replaces it with null.
            this.Reports = new List<ListOrganizationAuditLogsResponseJson>();
        }

        /// <summary>
        /// Gets or sets list of audit logs
        /// </summary>
        [JsonProperty(PropertyName = "reports")]
        public List<ListOrganizationAuditLogsResponseJson> Reports { get; set; }
    }
}
