using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Devices.ShouldWipeDeviceForUsersV30 (POST /devices/shouldWipe).
    /// </summary>
    public class ShouldWipeDeviceForUsersResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddressesToWipeOnDevice")]
        public List<string> UserAddressesToWipeOnDevice { get; set; } = new List<string>();
    }
}
