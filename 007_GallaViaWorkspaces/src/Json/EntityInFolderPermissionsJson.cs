/*
 * Pairs a permitted entity and its permissions with a folder role string. It has the same members
 * as EntityPermissionJson plus that role.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EntityInFolderPermissionsJson : BaseJson
    {
        [JsonProperty(PropertyName = "folderRole")]
        public string FolderRole { get; set; }

        [JsonProperty(PropertyName = "permittedEntity")]
        public PermittedEntityToUserJson PermittedEntity { get; set; }

        [JsonProperty(PropertyName = "permissions")]
        public PermissionsToUserForGetPermissionsJson Permissions { get; set; }
    }
}
