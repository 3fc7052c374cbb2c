/*
 * Describes the share targets for a document: named groups, directory group guids and user
 * addresses, plus switches for all workspace groups and for workspace admins.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateShareDocumentJson : BaseJson
    {
        [JsonProperty(PropertyName = "groupsToShareWith")]
        public HashSet<String> GroupsToShareWith { get; set; } = new HashSet<String>();

        /// <summary>
        /// Both switches start false and all three sets start empty, so targets exist only once a
        /// caller adds them.
        /// </summary>
        [JsonProperty(PropertyName = "shareWithAllWorkspaceGroups")]
        public Boolean? ShareWithAllWorkspaceGroups { get; set; } = false;

        [JsonProperty(PropertyName = "activeDirectoryGroupsGuids")]
        public HashSet<String> ActiveDirectoryGroupsGuids { get; set; } = new HashSet<String>();

        [JsonProperty(PropertyName = "shareWithWorkspaceAdmins")]
        public Boolean? ShareWithWorkspaceAdmins { get; set; } = false;

        [JsonProperty(PropertyName = "userAddressesToShareWith")]
        public HashSet<String> UserAddressesToShareWith { get; set; } = new HashSet<String>();
    }
}
