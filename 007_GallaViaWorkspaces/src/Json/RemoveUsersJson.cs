/*
 * Request body that names the users to remove both as a set of UUIDs and as a list, along with a
 * target user and a force flag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class RemoveUsersJson : BaseJson
    {
        [JsonProperty(PropertyName = "targetUser")]
        public string TargetUser { get; set; }

        [JsonProperty(PropertyName = "userUuids")]
        public HashSet<string> UserUuids { get; set; } = new HashSet<string>();

        /// <summary>
        /// As a List, this keeps order and duplicate entries, which the UserUuids set does not;
        /// both start empty.
        /// </summary>
        [JsonProperty(PropertyName = "users")]
        public List<string> Users { get; set; } = new List<string>();

        /// <summary>
        /// Defaults to true, so forcing stays on unless a caller turns it off.
        /// </summary>
        [JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = true;
    }
}
