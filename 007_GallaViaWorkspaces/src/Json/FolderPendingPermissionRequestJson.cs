/*
 * Describes one pending permission request on a folder: requester, message, request type and date,
 * plus the folder and room ids.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class FolderPendingPermissionRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "userMessage")]
        public string UserMessage { get; set; }

        [JsonProperty(PropertyName = "requesterEmail")]
        public string RequesterEmail { get; set; }

        [JsonProperty(PropertyName = "requestType")]
        public PermissionRequestType? RequestType { get; set; }

        /// <summary>
        /// No member has a default, so a key missing from the JSON leaves that member null.
        /// </summary>
        [JsonProperty(PropertyName = "requestDate")]
        public DateTime? RequestDate { get; set; }

        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
    }
}
