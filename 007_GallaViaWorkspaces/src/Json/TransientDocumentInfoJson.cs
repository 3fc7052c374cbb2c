/*
 * Maps the pair of object URL and workspace GUID that identifies one document.
 */
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentInfoJson : BaseJson {

        [JsonProperty(PropertyName = "objectUrl")]
        public string ObjectUrl { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
    }
}
