/*
 * Pairs a set of document GUIDs with a nullable boolean value and an operation string, all mapped
 * to JSON keys by Newtonsoft.Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MarkDocumentsSelectionJson : BaseJson
	{
		[JsonProperty(PropertyName = "documentGuids")]
		public HashSet<string> DocumentGuids { get; set; }

		[JsonProperty(PropertyName = "value")]
		public bool? Value { get; set; }

		[JsonProperty(PropertyName = "operation")]
		public string Operation { get; set; }
	}
}
