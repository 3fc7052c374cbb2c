/*
 * Asks for the preparation status of one document version, given the document UUID and the version
 * UUID.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadPrepareDocumentStatusInputJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public string VersionUuid { get; set; }

        [JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { get; set; }
    }
}
