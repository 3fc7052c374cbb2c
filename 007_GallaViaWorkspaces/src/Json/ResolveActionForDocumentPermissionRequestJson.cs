/*
 * Request body for acting on pending permission requests for a document identified by DocUUID. It
 * holds the requesters, the admin Action and the approval route: send a copy, add the requesters
 * as direct users, use a group address, or apply a permissions template. An optional message,
 * expiry and email flag come with it.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ResolveActionForDocumentPermissionRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "approveBySendCopy")]
        public bool? ApproveBySendCopy { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "requesters")]
        public HashSet<PermissionRequestUserAndTypeJson> Requesters { get; set; }

        [JsonProperty(PropertyName = "groupAddressToBeApprovedBy")]
        public string GroupAddressToBeApprovedBy { get; set; }

        [JsonProperty(PropertyName = "approveByAddingAsDirectUsers")]
        public bool? ApproveByAddingAsDirectUsers { get; set; }

        [JsonProperty(PropertyName = "permissionTemplateToBeApprovedBy")]
        public PermissionsTemplateRequestJson PermissionTemplateToBeApprovedBy { get; set; }

        [JsonProperty(PropertyName = "docUUID")]
        public string DocUUID { get; set; }

        /// <summary>
        /// A nullable enum, so it holds no action until a caller assigns a
        /// PermissionRequestAdminAction value.
        /// </summary>
        [JsonProperty(PropertyName = "action")]
        public PermissionRequestAdminAction? Action { get; set; }

        [JsonProperty(PropertyName = "messageToSend")]
        public string MessageToSend { get; set; }

        [JsonProperty(PropertyName = "expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// This flag and SendEmail start as false, not null. Nothing in the class ties
        /// SetNeverExpires to ExpirationDate, so a caller can fill both.
        /// </summary>
        [JsonProperty(PropertyName = "setNeverExpires")]
        public bool? SetNeverExpires { get; set; } = false;

        [JsonProperty(PropertyName = "sendEmail")]
        public bool? SendEmail { get; set; } = false;
    }
}
