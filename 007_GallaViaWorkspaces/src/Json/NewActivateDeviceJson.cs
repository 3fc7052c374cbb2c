/*
 * Combines a sessionsUser string, an ssid string and a nested DeviceInfoJson object under their
 * JSON keys.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class NewActivateDeviceJson : BaseJson
	{
		[JsonProperty(PropertyName = "sessionsUser")]
		public string SessionsUser { get; set; }

		[JsonProperty(PropertyName = "ssid")]
		public string Ssid { get; set; }

		[JsonProperty(PropertyName = "deviceInfo")]
		public DeviceInfoJson DeviceInfo { get; set; }
	}
}
