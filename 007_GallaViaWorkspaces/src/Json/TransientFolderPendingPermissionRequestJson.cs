/*
 * Maps one pending permission request on a folder: the requester, the date, the type, an optional
 * message and the room and folder IDs.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientFolderPendingPermissionRequestJson : BaseJson {

        [JsonProperty(PropertyName = "userMessage")]
        public string UserMessage { get; set; }

        [JsonProperty(PropertyName = "requesterEmail")]
        public string RequesterEmail { get; set; }

        /// <summary>
        /// Nullable enum, so a missing type stays null instead of the enum's zero value.
        /// </summary>
        [JsonProperty(PropertyName = "requestType")]
        public PermissionRequestType? RequestType { get; set; }

        [JsonProperty(PropertyName = "requestDate")]
        public DateTime? RequestDate { get; set; }

        /// <summary>
        /// Room and folder are given here as int IDs; null when the payload leaves them out.
        /// </summary>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }
    }
}
