/*
 * Same members as AddEntitiesIManageJson, except that items are picked by a folder path and a set
 * of document paths instead of item ids. The collections start empty, Access starts true, and
 * IncludeAllSubItems and IsSendMail start false.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///  Add entities to a 'draft' document Json object
    /// </summary>
    public class AddEntitiesTransientJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        /// <summary>
        /// FolderPath is a single string next to DocumentPaths; this class neither joins nor checks
        /// them, so their format is settled between caller and receiver.
        /// </summary>
        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }

        /// <summary>
        /// Paths are kept in a HashSet, so a path added twice is sent once.
        /// </summary>
        [JsonProperty(PropertyName = "documentPaths")]
        public HashSet<string> DocumentPaths { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "roomGroups")]
        public List<GroupAndMembersJson> RoomGroups { get; set; } = new List<GroupAndMembersJson>();

        [JsonProperty(PropertyName = "roomEntities")]
        public HashSet<PermittedEntityFromUserJson> RoomEntities { get; set; } = new HashSet<PermittedEntityFromUserJson>();

        [JsonProperty(PropertyName = "access")]
        public bool? Access { get; set; } = true;

        [JsonProperty(PropertyName = "includeAllSubItems")]
        public bool? IncludeAllSubItems { get; set; } = false;

        [JsonProperty(PropertyName = "isSendMail")]
        public bool? IsSendMail { get; set; } = false;

        [JsonProperty(PropertyName = "emailSubject")]
        public string EmailSubject { get; set; }

        [JsonProperty(PropertyName = "emailMessage")]
        public string EmailMessage { get; set; }

        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        [JsonProperty(PropertyName = "newPermissions")]
        public PermissionFromUserJson NewPermissions { get; set; }
    }
}
