/*
 * Lists the devices for an enable request. ToEnable defaults to true unless the caller sets
 * another value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DeviceEnableJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DEVICES)]
        public List<string> Devices { get; set; } = new List<string>();
        [JsonProperty(PropertyName = WorkspacesSdkHelper.TO_ENABLE)]
        public bool? ToEnable { get; set; } = true;
    }
}
