/*
 * Carries the same two identifiers as ProtectorRequestJson, a version UUID and an external UUID,
 * plus a user email address, all plain strings that start null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ProtectorExtendedRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public string VersionUuid { get; set; }
        [JsonProperty(PropertyName = "externalUUID")]
        public string ExternalUUID { get; set; }
        [JsonProperty(PropertyName = "userEmailAddress")]
        public string UserEmailAddress { get; set; }
    }
}
