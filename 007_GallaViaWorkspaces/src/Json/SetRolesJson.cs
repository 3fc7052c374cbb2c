/*
 * Request body applying a set of role names to users, who are named by UUID set and by a second
 * user set. It includes a force flag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SetRolesJson : BaseJson
    {
        [JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; }

        [JsonProperty(PropertyName = "userUuids")]
        public HashSet<string> UserUuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "users")]
        public HashSet<string> Users { get; set; } = new HashSet<string>();

        /// <summary>
        /// Defaults to true, so a caller must clear it explicitly to send a non-forced request.
        /// </summary>
        [JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = true;
    }
}
