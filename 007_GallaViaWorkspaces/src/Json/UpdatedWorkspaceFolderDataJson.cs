/*
 * Pairs one folder's data with the numeric id of its workspace; either may be null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UpdatedWorkspaceFolderDataJson : BaseJson
	{
		[JsonProperty(PropertyName = "folderData")]
		public FolderJson FolderData { get; set; }
		[JsonProperty(PropertyName = "workspaceId")]
		public int? WorkspaceId { get; set; }
	}
}
