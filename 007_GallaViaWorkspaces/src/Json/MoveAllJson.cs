/*
 * Describes a source folder and a target, each given three ways as a path, a GUID and a nullable
 * integer ID, plus a device type.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MoveAllJson : BaseJson
	{
		[JsonProperty(PropertyName = "folderPath")]
		public string FolderPath { get; set; }

		/// <summary>
		/// DeviceType is not nullable, so an object built without setting it carries the enum's
		/// zero value.
		/// </summary>
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }

		[JsonProperty(PropertyName = "targetGuid")]
		public string TargetGuid { get; set; }

		[JsonProperty(PropertyName = "targetId")]
		public int? TargetId { get; set; }

		[JsonProperty(PropertyName = "folderGuid")]
		public string FolderGuid { get; set; }

		[JsonProperty(PropertyName = "targetPath")]
		public string TargetPath { get; set; }

		[JsonProperty(PropertyName = "folderId")]
		public int? FolderId { get; set; }
	}
}
