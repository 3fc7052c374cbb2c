using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.GetDocumentsVersionsInfoV30 (POST /documents/versions/list).
    /// </summary>
    public class GetDocumentsVersionsInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();
    }
}
