using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Devices.ShouldWipeDeviceForUsersV30 (POST /devices/shouldWipe).
    /// </summary>
    public class ShouldWipeDeviceForUsersJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty(PropertyName = "userAddressesToCheckForWipe")]
        public List<string> UserAddressesToCheckForWipe { get; set; } = new List<string>();
    }
}
