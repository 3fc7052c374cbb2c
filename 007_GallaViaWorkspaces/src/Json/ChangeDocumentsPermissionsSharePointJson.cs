/*
 * A SharePoint permission change for a room: document guids, added and removed recipients,
 * permissions, and a room guid or id.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ChangeDocumentsPermissionsSharePointJson : BaseJson
    {
        /// <summary>
        /// Has no initializer and may be null, unlike the empty sets in the ChangeEntities
        /// requests.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "addedRecipients")]
        public SharePointRecipientsJson AddedRecipients { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "permissions")]
        public PermissionFromUserJson Permissions { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "removedRecipients")]
        public SharePointRecipientsJson RemovedRecipients { get; set; }

        /// <summary>
        /// The room can be given by RoomGuid or by RoomId; both are optional here, and nothing
        /// chooses between them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        /// <summary>
        /// False unless set, and independent of RemovedRecipients, which may be given as well.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "removeAllExistingRecipients")]
        public bool? RemoveAllExistingRecipients { get; set; } = false;
    }
}
