/*
 * Names the recycle-bin documents to bring back by GUID. The set keeps one copy of each string,
 * compared ordinally.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RestoreWorkspacesRecycleBinDocumentJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuidsToRestore")]
    public HashSet<string> DocumentGuidsToRestore
    {
        get;
        set;
    }
    }
}
