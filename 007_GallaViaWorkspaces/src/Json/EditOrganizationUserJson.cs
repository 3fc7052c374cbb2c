/*
 * Carries an edit to one organization user: the user uuid and email, new values for name, email,
 * aliases and roles, two overrides, and an update flag for each. Three flags default true and two
 * default false. A new instance with only UserUuid set therefore still carries updateUserName,
 * updateAliases and updateRoles as true, alongside empty alias and role sets and a null userName.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditOrganizationUserJson : BaseJson
    {
        [JsonProperty(PropertyName = "permissionTemplateOverride")]
        public bool? PermissionTemplateOverride { get; set; }

        /// <summary>
        /// Starts false while PermissionTemplateOverride above starts null; setting one does not
        /// change the other.
        /// </summary>
        [JsonProperty(PropertyName = "updatePermissionTemplateOverride")]
        public bool? UpdatePermissionTemplateOverride { get; set; } = false;

        [JsonProperty(PropertyName = "aliases")]
        public HashSet<string> Aliases { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }

        [JsonProperty(PropertyName = "restrictShareOverride")]
        public bool? RestrictShareOverride { get; set; }

        /// <summary>
        /// True by default, unlike the false defaults of the permission template and workspace sync
        /// update flags.
        /// </summary>
        [JsonProperty(PropertyName = "updateUserName")]
        public bool? UpdateUserName { get; set; } = true;

        [JsonProperty(PropertyName = "userSyncWorkspaces")]
        public bool? UserSyncWorkspaces { get; set; }

        [JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "userUuid")]
        public string UserUuid { get; set; }

        [JsonProperty(PropertyName = "updateAliases")]
        public bool? UpdateAliases { get; set; } = true;

        [JsonProperty(PropertyName = "newEmail")]
        public string NewEmail { get; set; }

        [JsonProperty(PropertyName = "updateRoles")]
        public bool? UpdateRoles { get; set; } = true;

        [JsonProperty(PropertyName = "updateUserSyncWorkspaces")]
        public bool? UpdateUserSyncWorkspaces { get; set; } = false;

        [JsonProperty(PropertyName = "userEmail")]
        public string UserEmail { get; set; }

        public EditOrganizationUserJson() { }
    }
}
