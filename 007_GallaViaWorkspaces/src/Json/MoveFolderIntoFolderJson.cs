/*
 * Names a room, a folder and the folder's new parent, each by GUID string and nullable integer ID,
 * together with a device type.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MoveFolderIntoFolderJson : BaseJson
	{
		/// <summary>
		/// Non-nullable enum: when never set it holds the enum's zero value, not null.
		/// </summary>
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }
		[JsonProperty(PropertyName = "roomGuid")]
		public string RoomGuid { get; set; }
		[JsonProperty(PropertyName = "parentGuid")]
		public string ParentGuid { get; set; }
		[JsonProperty(PropertyName = "folderGuid")]
		public string FolderGuid { get; set; }
		[JsonProperty(PropertyName = "folderId")]
		public int? FolderId { get; set; }
		[JsonProperty(PropertyName = "parentId")]
		public int? ParentId { get; set; }
		[JsonProperty(PropertyName = "roomId")]
		public int? RoomId { get; set; }
	}
}
