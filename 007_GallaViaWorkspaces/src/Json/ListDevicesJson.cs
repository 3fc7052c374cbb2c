using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list devices associated with an email address.
    /// </summary>
    public class ListDevicesJson : BaseJson
    {
        /// <param name="devices">Array of devices to list</param>
        [JsonProperty(PropertyName = "devices")]
        public List<DeviceForTrackingJson> Devices { set; get; } = new List<DeviceForTrackingJson>();
    }
}
