/*
 * Wraps a list of device log records that starts empty rather than null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DeviceLogJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.RECORDS)]
        public List<DeviceLogRecordJson> Records { get; set; } = new List<DeviceLogRecordJson>();
    }
}
