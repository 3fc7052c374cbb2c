/*
 * Request body choosing which version, by UUID, becomes current for the document given by GUID.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SetDocumentCurrentVersionJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public string VersionUuid { get; set; }

        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }
    }
}
