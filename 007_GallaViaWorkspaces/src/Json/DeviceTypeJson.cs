/*
 * Carries a device type as a plain string, unlike the DeviceType enum used by the delete and log
 * payloads.
 */
using Newtonsoft.Json;
namespace GallaVia.Workspaces.Json
{
    public class DeviceTypeJson : BaseJson
    {
        /// <summary>
        /// device type
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DEVICE_TYPE)]
        public string DeviceType { get; set; }
    }
}
