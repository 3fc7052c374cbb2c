/*
 * Request body listing the GUIDs of recycle-bin documents to restore. Repeated GUIDs collapse into
 * one, and the set compares them case-sensitively.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RestoreExchangesRecycleBinDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuidsToRestore")]
    public HashSet<string> DocumentGuidsToRestore
    {
        get;
        set;
    }
    }
}
