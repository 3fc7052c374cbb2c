/*
 * Holds the paths and the workspace uuid returned by the path check; both stay null when the
 * response leaves the key out.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Result of /clientApi/nodes/isValidPath.
    /// </summary>
    public class ValidPathInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "paths")]
        public List<string> Paths { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }
    }
}
