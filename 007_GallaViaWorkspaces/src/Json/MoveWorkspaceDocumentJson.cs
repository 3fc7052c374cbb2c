/*
 * Identifies a document by GUID within a room given by GUID and nullable ID, with its new folder
 * as a PathOrFolderIdJson, a new name string and a device type.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MoveWorkspaceDocumentJson : BaseJson
	{
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }

		[JsonProperty(PropertyName = "roomGuid")]
		public string RoomGuid { get; set; }

		[JsonProperty(PropertyName = "documentGuidToMove")]
		public string DocumentGuidToMove { get; set; }

		[JsonProperty(PropertyName = "documentNewFolder")]
		public PathOrFolderIdJson DocumentNewFolder { get; set; }

		[JsonProperty(PropertyName = "documentNewName")]
		public string DocumentNewName { get; set; }

		[JsonProperty(PropertyName = "roomId")]
		public int? RoomId { get; set; }
	}
}
