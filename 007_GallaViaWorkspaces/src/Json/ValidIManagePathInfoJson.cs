/*
 * Holds the item ids and the workspace uuid returned by the path check; both stay null when the
 * response leaves the key out.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Result of /rest/nodes/isValidIManagePath.
    /// </summary>
    public class ValidIManagePathInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "itemIds")]
        public List<string> ItemIds { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }
    }
}
