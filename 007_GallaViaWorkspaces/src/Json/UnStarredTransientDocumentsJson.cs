/*
 * Names a workspace and the document paths inside it to unstar, as one JSON body.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UnStarredTransientDocumentsJson : BaseJson
	{
		[JsonProperty(PropertyName = "workspaceUuid")]
		public string WorkspaceUuid { get; set; }
		/// <summary>
		/// Set semantics drop repeated paths; it starts empty rather than null.
		/// </summary>
		[JsonProperty(PropertyName = "documentPaths")]
		public HashSet<string> DocumentPaths { get; set; } = new HashSet<string>();
	}
}
