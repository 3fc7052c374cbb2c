using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request of list document permission requests.
    /// </summary>
    public class ListDocumentsPermissionRequestsJson : BaseJson
    {
        /// <param name="workspaceTypes">Allowed Values: PRIVATE_WS, VDR_WS, MY_SPACE_WS</param>
        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { set; get; }
        /// <param name="adminMode">Is request from external app</param>
        [JsonProperty(PropertyName = "adminMode")]
        public bool? AdminMode { set; get; } = false;
    }
}
