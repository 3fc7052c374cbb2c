/*
 * Request body for acting on pending permission requests for a folder. The folder is named by
 * FolderGuid or FolderId, inside a room named by RoomGuid or RoomId. It holds the requesters, the
 * admin Action, an optional message, and either a group address or direct-user membership data for
 * approval, plus an email flag.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ResolveActionForFolderPermissionRequestJson : BaseJson
    {
        /// <summary>
        /// No initializer, so this is null until assigned. Duplicate entries are judged by
        /// PermissionRequestUserAndTypeJson's equality.
        /// </summary>
        [JsonProperty(PropertyName = "requesters")]
        public HashSet<PermissionRequestUserAndTypeJson> Requesters { get; set; }

        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "groupAddressToBeApprovedBy")]
        public string GroupAddressToBeApprovedBy { get; set; }

        [JsonProperty(PropertyName = "folderGuid")]
        public string FolderGuid { get; set; }

        [JsonProperty(PropertyName = "action")]
        public PermissionRequestAdminAction? Action { get; set; }

        [JsonProperty(PropertyName = "messageToSend")]
        public string MessageToSend { get; set; }

        /// <summary>
        /// The document forms take a permissions template, expiry and send-copy choices; the folder
        /// form takes this direct-membership data in their place.
        /// </summary>
        [JsonProperty(PropertyName = "directUserPermissionsToBeApprovedBy")]
        public UserDirectMembershipResolveDataJson DirectUserPermissionsToBeApprovedBy { get; set; }

        /// <summary>
        /// Nullable, so it can stay unset when the room is given only by RoomGuid.
        /// </summary>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an email should be sent to the request or not.
        /// </summary>
        /// <remarks>
        /// Default is {false}
        /// </remarks>
        [JsonProperty(PropertyName = "sendEmail")]
        public bool? SendEmail { get; set; } = false;
    }
}
