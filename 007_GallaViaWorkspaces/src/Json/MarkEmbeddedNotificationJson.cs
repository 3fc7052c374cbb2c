/*
 * Maps the all, value, filter, operation and uuids keys; filter, operation and uuids start with
 * defaults, while the two flags start null.
 */
using GallaVia.Workspaces.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MarkEmbeddedNotificationJson : BaseJson
	{
		[JsonProperty(PropertyName = "all")]
		public bool? All { get; set; }

		[JsonProperty(PropertyName = "value")]
		public bool? Value { get; set; }

		/// <summary>
		/// Enum ToString yields the member name, so the default is the text of
		/// EmbeddedNotificationsFilter.ALL rather than its number.
		/// </summary>
		[JsonProperty(PropertyName = "filter")]
		public string Filter { get; set; } = EmbeddedNotificationsFilter.ALL.ToString();

		[JsonProperty(PropertyName = "operation")]
		public string Operation { get; set; } = MarkOperationNotification.READ.ToString();

		[JsonProperty(PropertyName = "uuids")]
		public HashSet<string> Uuids { get; set; } = new HashSet<string>();
	}
}
