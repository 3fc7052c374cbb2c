using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.DeleteDocumentsV30 (POST /documents/delete).
    /// </summary>
    public class DeleteDocumentsSelectionSdsJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();
    }
}
