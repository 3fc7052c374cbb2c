/*
 * Pairs a permitted entity with its permission set. EntityInFolderPermissionsJson holds the same
 * two members plus a folder role.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EntityPermissionJson : BaseJson
    {
        [JsonProperty(PropertyName = "permittedEntity")]
        public PermittedEntityToUserJson PermittedEntity { get; set; }

        [JsonProperty(PropertyName = "permissions")]
        public PermissionsToUserForGetPermissionsJson Permissions { get; set; }
    }
}
