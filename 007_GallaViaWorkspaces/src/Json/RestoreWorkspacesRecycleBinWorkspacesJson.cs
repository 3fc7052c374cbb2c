/*
 * Request naming recycle-bin workspaces to restore, by GUID, by numeric id or by both.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RestoreWorkspacesRecycleBinWorkspacesJson : BaseJson
    {
        /// <summary>
        /// Both sets start empty rather than null, so callers can add to them directly, and an
        /// omitted key leaves an empty set.
        /// </summary>
        [JsonProperty(PropertyName = "workspaceGuidsToRestore")]
    public HashSet<string> WorkspaceGuidsToRestore { get; set; } = new HashSet<string>();

    [JsonProperty(PropertyName = "workspaceIdsToRestore")]
    public HashSet<int> WorkspaceIdsToRestore { get; set; } = new HashSet<int>();
    }
}
