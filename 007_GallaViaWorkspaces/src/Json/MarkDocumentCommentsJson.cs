/*
 * Wraps one comments key as a HashSet of strings, which keeps each value once.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MarkDocumentCommentsJson : BaseJson
	{
		[JsonProperty(PropertyName = "comments")]
		public HashSet<string> Comments { get; set; }
	}
}
