/*
 * Binds one permitted entity to its permission flags, a role string, and isDefault and
 * revokePermissions markers, nesting PermittedEntityFromUserJson and PermissionFromUserJson under
 * their own keys.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PermittedEntityWithPermissionsFromUserJson : BaseJson
    {
        /// <summary>
        /// Starts false, so a new instance carries false unless a caller sets it.
        /// </summary>
        [JsonProperty(PropertyName = "revokePermissions")]
        public Nullable<Boolean> RevokePermissions { get; set; } = false;
        [JsonProperty(PropertyName = "permittedEntity")]
        public PermittedEntityFromUserJson PermittedEntity { get; set; }
        [JsonProperty(PropertyName = "isDefault")]
        public Nullable<Boolean> IsDefault { get; set; }
        [JsonProperty(PropertyName = "role")]
        public String Role { get; set; }
        [JsonProperty(PropertyName = "permissions")]
        public PermissionFromUserJson Permissions { get; set; }
    }
}
