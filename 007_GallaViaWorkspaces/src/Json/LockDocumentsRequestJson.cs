/*
 * Maps the deviceType, roomGuid, documentUuids and roomId JSON keys onto typed properties through
 * Newtonsoft.Json, extending BaseJson.
 */
using GallaVia.Workspaces.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class LockDocumentsRequestJson : BaseJson
	{
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }

		[JsonProperty(PropertyName = "roomGuid")]
		public string RoomGuid { get; set; }

		/// <summary>
		/// A HashSet, so a repeated UUID is kept only once.
		/// </summary>
		[JsonProperty(PropertyName = "documentUuids")]
		public HashSet<string> DocumentUuids { get; set; }

		[JsonProperty(PropertyName = "roomId")]
		public int? RoomId { get; set; }
	}
}
