namespace GallaVia.Workspaces.Json
{
    using System;
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of organization IAPP users log
    /// </summary>
    public class OrganizationIappUsersLogRecordJson : BaseJson
    {
        /// <summary>
        /// Gets or sets Organization Id
        /// </summary>
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        /// <summary>
        /// Gets or sets Email address of the IAPP user
        /// </summary>
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        /// <summary>
        /// Gets or sets Type of action performed by the user
        /// </summary>
        [JsonProperty(PropertyName = "actionType")]
        public IappUserActionType? ActionType { get; set; }

        /// <summary>
        /// Gets or sets The entity or/and users affected by this action
        /// </summary>
        [JsonProperty(PropertyName = "affectedEntityAddress")]
        public string AffectedEntityAddress { get; set; }

        /// <summary>
        /// Gets or sets Description of the action by the user
        /// </summary>
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets Date of the action
        /// </summary>
        [JsonProperty(PropertyName = "actionDate")]
        public DateTime? ActionDate { get; set; }
    }
}
