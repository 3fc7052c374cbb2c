/*
 * Adds a room GUID, a nullable room ID and the current group name to the newName and newIdentifier
 * pair also found in ModifyGroupJson; it derives from BaseJson, not from that class.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class ModifyGroupWithGroupJson : BaseJson
	{
		[JsonProperty(PropertyName = "roomGuid")]
		public string RoomGuid { get; set; }

		[JsonProperty(PropertyName = "groupName")]
		public string GroupName { get; set; }

		[JsonProperty(PropertyName = "newName")]
		public string NewName { get; set; }

		[JsonProperty(PropertyName = "newIdentifier")]
		public string NewIdentifier { get; set; }

		[JsonProperty(PropertyName = "roomId")]
		public int? RoomId { get; set; }
	}
}
