/*
 * Groups three GUID sets for documents, folders and workspaces with one nullable boolean value;
 * none of the sets has an initializer, so an unset one stays null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
	public class MarkItemsStarredJson : BaseJson
	{
		[JsonProperty(PropertyName = "documentGuids")]
		public HashSet<string> DocumentGuids { get; set; }

		[JsonProperty(PropertyName = "folderGuids")]
		public HashSet<string> FolderGuids { get; set; }

		[JsonProperty(PropertyName = "workspaceGuids")]
		public HashSet<string> WorkspaceGuids { get; set; }

		[JsonProperty(PropertyName = "value")]
		public bool? Value { get; set; }
	}
}
