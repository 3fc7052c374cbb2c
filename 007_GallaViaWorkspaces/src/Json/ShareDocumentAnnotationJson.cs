/*
 * Request body for sharing a document annotation with chosen groups, Active Directory group GUIDs,
 * user addresses and optionally all workspace groups or admins. It also carries the mail subject
 * and body. Every collection starts empty and every flag starts false, so a bare instance adds no
 * audience.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ShareDocumentAnnotationJson : BaseJson
    {
        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }

        [JsonProperty(PropertyName = "mailBody")]
        public string MailBody { get; set; }

        /// <summary>
        /// Starts empty; as with the other sets here, a repeated entry is stored once.
        /// </summary>
        [JsonProperty(PropertyName = "groupsToShareWith")]
        public HashSet<string> GroupsToShareWith { get; set; } = new HashSet<string>();

        /// <summary>
        /// This flag and the admin and direct-member flags all default to false rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "shareWithAllWorkspaceGroups")]
        public bool? ShareWithAllWorkspaceGroups { get; set; } = false;

        [JsonProperty(PropertyName = "activeDirectoryGroupsGuids")]
        public HashSet<string> ActiveDirectoryGroupsGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "shareWithWorkspaceAdmins")]
        public bool? ShareWithWorkspaceAdmins { get; set; } = false;

        [JsonProperty(PropertyName = "shareWithUsersAsDirectMembers")]
        public bool? ShareWithUsersAsDirectMembers { get; set; } = false;

        /// <summary>
        /// A set here, whereas the iOS variant uses a list that keeps duplicates.
        /// </summary>
        [JsonProperty(PropertyName = "userAddressesToShareWith")]
        public HashSet<string> UserAddressesToShareWith { get; set; } = new HashSet<string>();
    }
}
