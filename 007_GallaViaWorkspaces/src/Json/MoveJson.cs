/*
 * Lists documents by a GUID set and folders by GUID, ID and path sets, with one target given as
 * GUID, ID and path, plus a device type.
 */
using GallaVia.Workspaces.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MoveJson : BaseJson
	{
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }

		/// <summary>
		/// Unlike the folder sets below, this set has no initializer and stays null until assigned.
		/// </summary>
		[JsonProperty(PropertyName = "documentGuids")]
		public HashSet<string> DocumentGuids { get; set; }

		[JsonProperty(PropertyName = "targetGuid")]
		public string TargetGuid { get; set; }

		[JsonProperty(PropertyName = "targetId")]
		public int? TargetId { get; set; }

		[JsonProperty(PropertyName = "targetPath")]
		public string TargetPath { get; set; }

		/// <summary>
		/// Initialized empty, so callers can add folders without creating the set first.
		/// </summary>
		[JsonProperty(PropertyName = "folderGuids")]
		public HashSet<string> FolderGuids { get; set; } = new HashSet<string>();

		[JsonProperty(PropertyName = "folderIds")]
		public HashSet<int> FolderIds { get; set; } = new HashSet<int>();

		[JsonProperty(PropertyName = "folderPaths")]
		public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();
	}
}
