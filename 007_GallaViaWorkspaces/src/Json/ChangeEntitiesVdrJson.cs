/*
 * A permission change in a room, located by RoomGuid or RoomId and applied to one folder or a set
 * of folders, each given as a path or an id. It also carries entities and two flags.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ChangeEntitiesVdrJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "permittedEntitiesWithPermissions")]
        public HashSet<PermittedEntityWithPermissionsFromUserJson> PermittedEntitiesWithPermissions { get; set; }

        /// <summary>
        /// The single FolderPathOrId has no initializer and may be null, while FolderPathsOrIds
        /// starts empty; both can be present at the same time.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "folderPathOrId")]
        public PathOrFolderIdJson FolderPathOrId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "folderPathsOrIds")]
        public HashSet<PathOrFolderIdJson> FolderPathsOrIds { get; set; } = new HashSet<PathOrFolderIdJson>();

        /// <summary>
        /// ForceInheritanceOnDescendants and ForceAction both default to false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "forceInheritanceOnDescendants")]
        public bool? ForceInheritanceOnDescendants { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = false;
    }
}
