/*
 * Request body for acting on pending permission requests for a document located by Path inside the
 * workspace WorkspaceUuid. It has the same approval routes as the other document forms: send a
 * copy, add as direct users, use a group address, or apply a permissions template. Expiry, a
 * message and an email flag come with it.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ResolveActionForTransientDocumentPermissionRequestJson : BaseJson
    {
        /// <summary>
        /// No initializer, so the requester set is null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "requesters")]
        public HashSet<PermissionRequestUserAndTypeJson> Requesters { get; set; }

        [JsonProperty(PropertyName = "approveByAddingAsDirectUsers")]
        public bool? ApproveByAddingAsDirectUsers { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "approveBySendCopy")]
        public bool? ApproveBySendCopy { get; set; }

        [JsonProperty(PropertyName = "groupAddressToBeApprovedBy")]
        public string GroupAddressToBeApprovedBy { get; set; }

        /// <summary>
        /// Path is the only locator for the document here, since the class has no item id or
        /// document UUID field.
        /// </summary>
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "permissionTemplateToBeApprovedBy")]
        public PermissionsTemplateRequestJson PermissionTemplateToBeApprovedBy { get; set; }

        /// <summary>
        /// A nullable enum that stays null unless a caller assigns an action.
        /// </summary>
        [JsonProperty(PropertyName = "action")]
        public PermissionRequestAdminAction? Action { get; set; }

        [JsonProperty(PropertyName = "messageToSend")]
        public string MessageToSend { get; set; }

        [JsonProperty(PropertyName = "expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// This flag and SendEmail start as false rather than null. ExpirationDate is independent
        /// of SetNeverExpires in this class.
        /// </summary>
        [JsonProperty(PropertyName = "setNeverExpires")]
        public bool? SetNeverExpires { get; set; } = false;

        [JsonProperty(PropertyName = "sendEmail")]
        public bool? SendEmail { get; set; } = false;
    }
}
