/*
 * Request body that grants or changes access on items in one workspace, picked by item id, for
 * groups with members and for single entities. Access starts true, while IncludeAllSubItems and
 * IsSendMail start false. The three collections start empty, so a caller can add to them directly.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///  Add entities to an iManage document Json object
    /// </summary>
    public class AddEntitiesIManageJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "documentItemIds")]
        public HashSet<string> DocumentItemIds { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "roomGroups")]
        public List<GroupAndMembersJson> RoomGroups { get; set; } = new List<GroupAndMembersJson>();

        [JsonProperty(PropertyName = "roomEntities")]
        public HashSet<PermittedEntityFromUserJson> RoomEntities { get; set; } = new HashSet<PermittedEntityFromUserJson>();

        [JsonProperty(PropertyName = "access")]
        public bool? Access { get; set; } = true;

        [JsonProperty(PropertyName = "includeAllSubItems")]
        public bool? IncludeAllSubItems { get; set; } = false;

        /// <summary>
        /// The email subject and message are plain strings that are not tied to this flag, which is
        /// false unless set.
        /// </summary>
        [JsonProperty(PropertyName = "isSendMail")]
        public bool? IsSendMail { get; set; } = false;

        [JsonProperty(PropertyName = "emailSubject")]
        public string EmailSubject { get; set; }

        [JsonProperty(PropertyName = "emailMessage")]
        public string EmailMessage { get; set; }

        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        /// <summary>
        /// Permissions go as a PermissionFromUserJson object, unlike the permission template that
        /// AddDocumentEntityJson uses.
        /// </summary>
        [JsonProperty(PropertyName = "newPermissions")]
        public PermissionFromUserJson NewPermissions { get; set; }
    }
}
