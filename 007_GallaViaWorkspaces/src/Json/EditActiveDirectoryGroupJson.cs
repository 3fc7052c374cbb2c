using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json That provides parameter for the PUT:/v5/activedirectory/group/settings/uuid endpoint.
    /// </summary>
    public class EditActiveDirectoryGroupJson : BaseJson
    {
        /// <summary>
        /// The ActiveDirectoryGroupGuid - updated by Active Directory Group Settings.
        /// </summary>
        [JsonProperty(PropertyName = "activeDirectoryGroupGuid")]
        public string ActiveDirectoryGroupGuid { get; set; }
        
        /// <summary>
        /// The roles - updated by Active Directory Group Settings.
        /// </summary>
        [JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; } = new HashSet<string>();
        
        /// <summary>
        /// The update roles flag - updated by Active Directory Group Settings..
        /// </summary>
        [JsonProperty(PropertyName = "updateRoles")]
        public bool? UpdateRoles { get; set; } = true;
        
        /// <summary>
        /// Indicates whether to force the go-ahead of the entire bulk if true or not if false (according to business logic).
        /// </summary>
        [JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = true;
    }
}
