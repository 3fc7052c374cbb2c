/*
 * Holds one user's row in a report, with name, address, aliases, roles, file counts and several
 * per-user capability and override flags, each under a camelCase JSON key.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserReportJson : BaseJson
    {
        [JsonProperty(PropertyName = "permissionTemplateOverride")]
        public Boolean? PermissionTemplateOverride { get; set; }

        [JsonProperty(PropertyName = "address")]
        public String Address { get; set; }

        /// <summary>
        /// Aliases and Roles start as empty sets, so reading them on a fresh object gives an empty
        /// set, not null, and a set keeps each string once.
        /// </summary>
        [JsonProperty(PropertyName = "aliases")]
        public HashSet<String> Aliases { get; set; } = new HashSet<String>();

        /// <summary>
        /// The counts are nullable Int32, so null means no value, which is not the same as zero.
        /// </summary>
        [JsonProperty(PropertyName = "totalRecycleBinFiles")]
        public Int32? TotalRecycleBinFiles { get; set; }

        [JsonProperty(PropertyName = "userSyncWorkspaces")]
        public Boolean? UserSyncWorkspaces { get; set; }

        [JsonProperty(PropertyName = "totalUploadedFiles")]
        public Int32? TotalUploadedFiles { get; set; }

        [JsonProperty(PropertyName = "name")]
        public String Name { get; set; }

        [JsonProperty(PropertyName = "canResetPassword")]
        public Boolean? CanResetPassword { get; set; }

        [JsonProperty(PropertyName = "roles")]
        public HashSet<String> Roles { get; set; } = new HashSet<String>();

        [JsonProperty(PropertyName = "overrideRestrictSharing")]
        public Boolean? OverrideRestrictSharing { get; set; }
    }
}
