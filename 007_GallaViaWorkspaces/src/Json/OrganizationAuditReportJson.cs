namespace GallaVia.Workspaces.Json
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of organization audit report list
    /// </summary>
    public class OrganizationAuditReportJson : BaseJson
    {
        /// <summary>
        /// Gets or sets Area of the record
        /// </summary>
        [JsonProperty(PropertyName = "area")]
        public string Area { get; set; }

        /// <summary>
        /// Gets or sets Organization id
        /// </summary>
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        /// <summary>
        /// Gets or sets What was changed in the object
        /// </summary>
        [JsonProperty(PropertyName = "actionType")]
        public string ActionType { get; set; }

        /// <summary>
        /// Gets or sets Value of the object after the change
        /// </summary>
        [JsonProperty(PropertyName = "newValue")]
        public string NewValue { get; set; }

        /// <summary>
        /// Gets or sets Name of the user, who is performing the action. If system performs action, here will be email of the global admin of the organization
        /// </summary>
        [JsonProperty(PropertyName = "changingUserName")]
        public string ChangingUserName { get; set; }

        /// <summary>
        /// Gets or sets Date of change
        /// </summary>
        [JsonProperty(PropertyName = "changeDate")]
        public DateTime? ChangeDate { get; set; }

        /// <summary>
        /// Gets or sets Value of the object before the change was made
        /// </summary>
        [JsonProperty(PropertyName = "oldValue")]
        public string OldValue { get; set; }
    }
}
