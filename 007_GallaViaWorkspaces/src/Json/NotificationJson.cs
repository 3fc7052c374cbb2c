/*
 * Maps sender name and address, message header and body, an action, a uuid and nullable readDate
 * and actionDate timestamps onto a BaseJson subclass.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class NotificationJson : BaseJson
	{
		[JsonProperty(PropertyName = "senderName")]
		public string SenderName { get; set; }

		[JsonProperty(PropertyName = "senderAddress")]
		public string SenderAddress { get; set; }

		[JsonProperty(PropertyName = "messageBody")]
		public string MessageBody { get; set; }

		[JsonProperty(PropertyName = "messageHeader")]
		public string MessageHeader { get; set; }

		/// <summary>
		/// Nullable, so an unset value is null rather than DateTime.MinValue.
		/// </summary>
		[JsonProperty(PropertyName = "readDate")]
		public DateTime? ReadDate { get; set; }

		[JsonProperty(PropertyName = "action")]
		public string Action { get; set; }

		[JsonProperty(PropertyName = "uuid")]
		public string Uuid { get; set; }

		[JsonProperty(PropertyName = "actionDate")]
		public DateTime? ActionDate { get; set; }
	}
}
