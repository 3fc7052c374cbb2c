/*
 * Holds a device string and a nullable PIN lifetime counted in minutes, per its key
 * pinExpireInMinutes.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class NewDeviceJson : BaseJson
	{
		[JsonProperty(PropertyName = "pinExpireInMinutes")]
		public int? PinExpireInMinutes { get; set; }

		[JsonProperty(PropertyName = "device")]
		public string Device { get; set; }
	}
}
