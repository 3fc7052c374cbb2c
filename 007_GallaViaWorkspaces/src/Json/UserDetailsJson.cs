/*
 * Describes a user's name, roles, aliases and two override flags as a JSON object.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserDetailsJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "permissionTemplateOverride")]
        public bool? PermissionTemplateOverride { get; set; }

        /// <summary>
        /// Unlike Aliases and the Roles set in UserDetailsAndPlansJson, this property has no
        /// initializer. It is null when the key is absent and must be checked before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; }

        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }

        [JsonProperty(PropertyName = "restrictShareOverride")]
        public bool? RestrictShareOverride { get; set; }

        [JsonProperty(PropertyName = "aliases")]
        public HashSet<string> Aliases { get; set; } = new HashSet<string>();

        #endregion
    }
}
