/*
 * Carries only the device token to remove from push-notification registration.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UnregisterUserForPushNotificationJson : BaseJson
	{
		[JsonProperty(PropertyName = "deviceToken")]
		public string DeviceToken { get; set; }
	}
}
