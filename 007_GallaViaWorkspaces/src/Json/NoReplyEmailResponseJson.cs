/*
 * Holds a single noReplyEmailAddress string mapped to the key of that name.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class NoReplyEmailResponseJson : BaseJson
	{
		[JsonProperty(PropertyName = "noReplyEmailAddress")]
		public string NoReplyEmailAddress { get; set; }
	}
}
