/*
 * Gathers server version and revision, the room list as ItemListJson of WorkspaceInfoJson, user
 * data, an ssid and device info into one object.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class NewSessionJson : BaseJson
	{
		[JsonProperty(PropertyName = "serverVersion")]
		public string ServerVersion { get; set; }

		[JsonProperty(PropertyName = "rooms")]
		public ItemListJson<WorkspaceInfoJson> Rooms { get; set; }

		[JsonProperty(PropertyName = "userData")]
		public UserDataJson UserData { get; set; }

		/// <summary>
		/// The revision is a nullable int while the version is free text.
		/// </summary>
		[JsonProperty(PropertyName = "serverRevision")]
		public int? ServerRevision { get; set; }

		[JsonProperty(PropertyName = "ssid")]
		public string Ssid { get; set; }

		[JsonProperty(PropertyName = "deviceInfo")]
		public DeviceInfoJson DeviceInfo { get; set; }
	}
}
