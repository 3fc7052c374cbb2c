/*
 * Selects documents by a GUID set and folders by GUID, ID and path sets, with an openForAllRoom
 * flag; every set starts empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class OpenForAllRoomEditJson : BaseJson
	{
		[JsonProperty(PropertyName = "documentGuids")]
		public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

		[JsonProperty(PropertyName = "folderGuids")]
		public HashSet<string> FolderGuids { get; set; } = new HashSet<string>();

		/// <summary>
		/// Nullable yet initialized to false, so it reads false until assigned.
		/// </summary>
		[JsonProperty(PropertyName = "openForAllRoom")]
		public bool? OpenForAllRoom { get; set; } = false;

		[JsonProperty(PropertyName = "folderIds")]
		public HashSet<int> FolderIds { get; set; } = new HashSet<int>();

		[JsonProperty(PropertyName = "folderPaths")]
		public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();
	}
}
