/*
 * Maps the JSON for inviting people to the folder at FolderPath in a workspace, with an email
 * subject and message. Recipients come from three sets: group names, directory group GUIDs and
 * extra email addresses.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientInviteJson : BaseJson {
        /// <summary>
        /// All three sets start empty, so callers can add recipients at once. Under default
        /// Newtonsoft settings a missing key leaves them empty, while an explicit null sets null.
        /// </summary>
        public TransientInviteJson() {
            GroupNames = new HashSet<string>();
            ActiveDirectoryGroupsGuids = new HashSet<string>();
            AdditionalEmails = new HashSet<string>();
        }

        /// <summary>
        /// This invite names a folder path, where the document invite names a document path.
        /// </summary>
        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }

        [JsonProperty(PropertyName = "emailMessage")]
        public string EmailMessage { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "emailSubject")]
        public string EmailSubject { get; set; }

        [JsonProperty(PropertyName = "groupNames")]
        public HashSet<string> GroupNames { get; set; }

        [JsonProperty(PropertyName = "activeDirectoryGroupsGuids")]
        public HashSet<string> ActiveDirectoryGroupsGuids { get; set; }

        /// <summary>
        /// Each address is kept once, compared case-sensitively.
        /// </summary>
        [JsonProperty(PropertyName = "additionalEmails")]
        public HashSet<string> AdditionalEmails { get; set; }
    }
}
