/*
 * Describes the share targets for an annotation: named groups, directory group guids and user
 * addresses, plus two broad switches for all workspace groups and for workspace admins.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateShareDocumentAnnotationJson : BaseJson
    {
        /// <summary>
        /// All three sets start empty and both switches start false, so a fresh object names no
        /// targets until a caller adds some.
        /// </summary>
        [JsonProperty(PropertyName = "groupsToShareWith")]
        public HashSet<String> GroupsToShareWith { get; set; } = new HashSet<String>();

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
