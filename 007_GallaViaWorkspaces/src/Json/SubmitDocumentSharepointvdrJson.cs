/*
 * Holds the request to submit one document, named by documentGuid, into a room and folder, along
 * with permission data and both SharePoint and room recipient objects. No member has an
 * initializer, so any field that is not set stays null.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class SubmitDocumentSharepointvdrJson : BaseJson
    {

        /// <summary>
        /// Room and folder each appear twice, as a string and as an int? id (roomGuid/roomId and
        /// folder/folderId), and nothing here keeps each pair consistent.
        /// </summary>
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; }

        [JsonProperty(PropertyName = "permissions")]
        public PermissionFromUserJson Permissions { get; set; }

        [JsonProperty(PropertyName = "sharePointRecipients")]
        public SharePointRecipientsJson SharePointRecipients { get; set; }

        [JsonProperty(PropertyName = "roomRecipients")]
        public RoomRecipientsJson RoomRecipients { get; set; }

        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }
    }
}
