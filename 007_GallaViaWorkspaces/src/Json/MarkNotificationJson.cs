/*
 * Maps the all, value, operation and uuids keys; operation defaults to the member name of
 * MarkOperationNotification.READ and uuids to an empty set, while both flags start null.
 */
using GallaVia.Workspaces.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MarkNotificationJson : BaseJson
	{
		[JsonProperty(PropertyName = "all")]
		public bool? All { get; set; }

		[JsonProperty(PropertyName = "value")]
		public bool? Value { get; set; }

		[JsonProperty(PropertyName = "operation")]
		public string Operation { get; set; } = MarkOperationNotification.READ.ToString();

		[JsonProperty(PropertyName = "uuids")]
		public HashSet<string> Uuids { get; set; } = new HashSet<string>();
	}
}
