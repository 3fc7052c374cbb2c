/*
 * Names one document version by its versionUuid together with the documentUuid of the document
 * that owns it, both as plain strings.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocumentVersionReadConfirmedJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public string VersionUuid { get; set; }

        [JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { get; set; }
    }
}
