/*
 * Wraps a set of workspace protector settings; the set has no initializer and stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class BulkWorkspaceProtectorSettingsJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceProtectorSettingsJsons")]
        public HashSet<WorkspaceProtectorSettingsJson> WorkspaceProtectorSettingsJsons { get; set; }
    }
}
