/*
 * Pairs a set of workspace GUIDs with a nullable boolean value, mapped to JSON keys through
 * Newtonsoft.Json attributes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MarkIManageWorkspaceStarredJson : BaseJson
	{
		[JsonProperty(PropertyName = "workspaceGuids")]
		public HashSet<string> WorkspaceGuids { get; set; }

		[JsonProperty(PropertyName = "value")]
		public bool? Value { get; set; }
	}
}
