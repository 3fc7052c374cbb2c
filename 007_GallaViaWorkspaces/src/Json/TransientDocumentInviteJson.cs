/*
 * Maps the JSON for inviting people to a document at DocumentPath in a workspace, with an email
 * subject and message. Recipients come from three sets: group names, directory group GUIDs and
 * extra email addresses.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentInviteJson : BaseJson {
        /// <summary>
        /// All three recipient sets start empty, so callers can add to them without a null check.
        /// Under default Newtonsoft settings a missing key leaves the empty set, and a key sent as
        /// null sets it to null.
        /// </summary>
        public TransientDocumentInviteJson() {
            GroupNames = new HashSet<string>();
            AdditionalEmails = new HashSet<string>();
            ActiveDirectoryGroupsGuids = new HashSet<string>();
        }

        [JsonProperty(PropertyName = "emailMessage")]
        public string EmailMessage { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "groupNames")]
        public HashSet<string> GroupNames { get; set; }

        [JsonProperty(PropertyName = "emailSubject")]
        public string EmailSubject { get; set; }

        [JsonProperty(PropertyName = "documentPath")]
        public string DocumentPath { get; set; }

        /// <summary>
        /// Each address is kept once; a duplicate added by a caller is dropped silently.
        /// </summary>
        [JsonProperty(PropertyName = "additionalEmails")]
        public HashSet<string> AdditionalEmails { get; set; }

        [JsonProperty(PropertyName = "activeDirectoryGroupsGuids")]
        public HashSet<string> ActiveDirectoryGroupsGuids { get; set; }
    }
}
