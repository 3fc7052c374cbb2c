/*
 * Wraps a list of MessageJson under the messages key, initialized empty rather than null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MessagesJson : BaseJson
	{
		[JsonProperty(PropertyName = "messages")]
		public List<MessageJson> Messages { get; set; } = new List<MessageJson>();
	}
}
