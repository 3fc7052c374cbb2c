/*
 * Identifies a document by uuid and one of its versions by versionUuid for an encrypted download,
 * along with the requesting device type.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadEncriptedJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public string VersionUuid { get; set; }

        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }
    }
}
