/*
 * Session reply types rebuilt from JSON with JavaScriptSerializer, which matches keys to property
 * names. CreateSessionResponse holds the session id, the device details and the room list.
 * DeviceInfo describes the active and available users and whether the device is flagged for
 * wiping.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
	public class CreateSessionResponse
	{
		public string ssid { get; set; }
		public DeviceInfo deviceInfo { get; set; }
		public RoomsInfo roomList { get; set; }

		public static CreateSessionResponse CreateFromJson(string json)
		{
			var serializer = new System.Web.Script.Serialization.JavaScriptSerializer ();
			return serializer.Deserialize<CreateSessionResponse> (json);
		}
	}
	
	public class DeviceInfo
	{
		public string ActiveUser { get; set; }
		public List<string> AvailableUsers { get; set; }
		public List<UserDetails> AvailableUserInfo { get; set; }
		public bool IsToWipe { get; set; }

		public static DeviceInfo CreateFromJson(string json)
		{
			var serializer = new System.Web.Script.Serialization.JavaScriptSerializer ();
			return serializer.Deserialize<DeviceInfo> (json);
		}
	}
}
