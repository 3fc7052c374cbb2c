/*
 * Describes moving a folder from currentPath to newPath, identifying the folder by nullable
 * integer ID and by GUID, along with a device type.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MoveFolderJson : BaseJson
	{
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }

		[JsonProperty(PropertyName = "currentPath")]
		public string CurrentPath { get; set; }

		/// <summary>
		/// This JSON key ends in uppercase ID, unlike the Id keys used elsewhere in these classes.
		/// </summary>
		[JsonProperty(PropertyName = "currentFolderID")]
		public int? CurrentFolderID { get; set; }

		[JsonProperty(PropertyName = "newPath")]
		public string NewPath { get; set; }

		[JsonProperty(PropertyName = "currentFolderGuid")]
		public string CurrentFolderGuid { get; set; }
	}
}
