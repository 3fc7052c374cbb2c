/*
 * Identifies a document version by pairing its version GUID with its document GUID.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocumentAndVersionJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.VERSION_GUID)]
        public string VersionGuid { get; set; }
        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }
    }
}
