/*
 * Identifies an item by a version UUID and an external UUID, both plain strings that start null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ProtectorRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public string VersionUuid { get; set; }
        [JsonProperty(PropertyName = "externalUUID")]
        public string ExternalUUID { get; set; }
    }
}
