/*
 * Same three keys as MoveTransientDocumentJson, workspaceGuid, oldPath and newPath, in a separate
 * class that does not derive from it.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MoveTransientFolderJson : BaseJson
	{
		[JsonProperty(PropertyName = "workspaceGuid")]
		public string WorkspaceGuid { get; set; }

		[JsonProperty(PropertyName = "oldPath")]
		public string OldPath { get; set; }

		[JsonProperty(PropertyName = "newPath")]
		public string NewPath { get; set; }
	}
}
