/*
 * Collects members in three groups: distribution list entries and users as lists, directory group
 * GUIDs as a set; all start empty, so callers can add without null checks.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MembersJson : BaseJson
	{
		[JsonProperty(PropertyName = "distributionListMembers")]
		public List<string> DistributionListMembers { get; set; } = new List<string>();

		[JsonProperty(PropertyName = "activeDirectoryGroupsMembersGuids")]
		public HashSet<string> ActiveDirectoryGroupsMembersGuids { get; set; } = new HashSet<string>();

		[JsonProperty(PropertyName = "userMembers")]
		public List<string> UserMembers { get; set; } = new List<string>();
	}
}
