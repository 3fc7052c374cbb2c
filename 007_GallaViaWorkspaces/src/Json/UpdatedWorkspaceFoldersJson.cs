/*
 * Wraps a list of per-workspace folder updates; the list starts empty, so an absent key yields no
 * entries instead of null.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UpdatedWorkspaceFoldersJson : BaseJson
	{
		[JsonProperty(PropertyName = "updatedWorkspacesData")]
		public List<UpdatedWorkspaceFolderDataJson> UpdatedWorkspacesData { get; set; } = new List<UpdatedWorkspaceFolderDataJson>();
	}
}
