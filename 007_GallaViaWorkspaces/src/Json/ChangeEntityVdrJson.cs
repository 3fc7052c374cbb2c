/*
 * A change to one permitted entity in a room: an identifier, the entity, a role, a new group name,
 * a description, new permissions, a target folder, and flags for applying the change to documents.
 */
using System;

namespace GallaVia.Workspaces.Json
{
    public class ChangeEntityVdrJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "permittedEntity")]
        public PermittedEntityFromUserJson PermittedEntity { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "addEntityToAllDocs")]
        public bool? AddEntityToAllDocs { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "newGroupName")]
        public string NewGroupName { get; set; }

        /// <summary>
        /// Starts as a new PathOrFolderIdJson, so it is not null unless the JSON sets it to null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "folderPathOrId")]
        public PathOrFolderIdJson FolderPathOrId { get; set; } = new PathOrFolderIdJson();

        /// <summary>
        /// An obsolete flag still mapped to "isDefaultEntity"; it defaults to false, like
        /// AddEntityToAllDocs and ApplyToExistingDocs.
        /// </summary>
        [Obsolete]
        [Newtonsoft.Json.JsonProperty(PropertyName = "isDefaultEntity")]
        public bool? IsDefaultEntity { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "applyToExistingDocs")]
        public bool? ApplyToExistingDocs { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "newPermissions")]
        public PermissionFromUserJson NewPermissions { get; set; }
    }
}
