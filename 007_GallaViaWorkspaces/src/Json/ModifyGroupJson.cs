/*
 * Carries a newName and newIdentifier pair as plain strings mapped by Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class ModifyGroupJson : BaseJson
	{
		[JsonProperty(PropertyName = "newName")]
		public string NewName { get; set; }

		[JsonProperty(PropertyName = "newIdentifier")]
		public string NewIdentifier { get; set; }
	}
}
