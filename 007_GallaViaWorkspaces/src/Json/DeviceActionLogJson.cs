/*
 * Records one device action log entry, made up of the device type, the action, the device id and a
 * version string.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class DeviceActionLogJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DEVICE_TYPE)]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Nullable, unlike DeviceType, so an entry can leave the action unset. DeviceType always
        /// holds an enum value, which is its zero value when not set.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DEVICE_ACTION)]
        public DeviceAction? DeviceAction { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DEVICE_ID)]
        public string DeviceId { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.VERSION)]
        public string Version { get; set; }
    }
}
