using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Devices.CreateDeviceV30 (POST /devices/create) and Devices.AddUserV30
    /// (POST /devices/{guid}/addUser): the device and the user to add to it.
    /// </summary>
    public class DeviceOperationAuthJson : BaseJson
    {
        [JsonProperty(PropertyName = "device")]
        public string Device { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
