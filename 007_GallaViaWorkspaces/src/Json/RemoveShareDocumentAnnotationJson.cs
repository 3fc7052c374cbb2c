/*
 * Request body that names who a shared annotation is taken from: Active Directory group GUIDs,
 * group names and user addresses, plus one flag for all workspace groups and one for workspace
 * admins.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// JSON request representation to remove the sharing of a document annotation to selected active directory groups and users.
    /// </summary>
    public class RemoveShareDocumentAnnotationJson : BaseJson
    {
        /// <summary>
        /// Unlike the other two sets, this one has no initializer and stays null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "activeDirectoryGroupsGuids")]
        public System.Collections.Generic.HashSet<string> ActiveDirectoryGroupsGuids { get; set; }

        /// <summary>
        /// Starts empty, and repeated group names collapse into one entry.
        /// </summary>
        [JsonProperty(PropertyName = "groupsToShareWith")]
        public System.Collections.Generic.HashSet<string> GroupsToShareWith { get; set; } = new System.Collections.Generic.HashSet<string>();

        /// <summary>
        /// This flag and ShareWithWorkspaceAdmins start as false rather than null, and stay false
        /// unless a caller changes them.
        /// </summary>
        [JsonProperty(PropertyName = "shareWithAllWorkspaceGroups")]
        public bool? ShareWithAllWorkspaceGroups { get; set; } = false;

        [JsonProperty(PropertyName = "shareWithWorkspaceAdmins")]
        public bool? ShareWithWorkspaceAdmins { get; set; } = false;

        [JsonProperty(PropertyName = "userAddressesToShareWith")]
        public System.Collections.Generic.HashSet<string> UserAddressesToShareWith { get; set; } = new System.Collections.Generic.HashSet<string>();
    }
}
