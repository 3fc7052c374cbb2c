/*
 * Request for a notification total. Filter starts as "ALL" through the enum's ToString, and
 * deviceType here is a plain string, not the DeviceType enum.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TotalEmbeddedNotificationsRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceType")]
        public string DeviceType { get; set; }
        [JsonProperty(PropertyName = "filter")]
        public string Filter { get; set; } = EmbeddedNotificationsFilter.ALL.ToString();
    }
}
