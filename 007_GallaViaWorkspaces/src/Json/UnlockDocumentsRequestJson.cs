/*
 * Requests unlocking a set of documents in one room, which can be named by GUID, by numeric id, or
 * both.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UnlockDocumentsRequestJson : BaseJson
	{
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }
		[JsonProperty(PropertyName = "roomGuid")]
		public string RoomGuid { get; set; }
		/// <summary>
		/// No initializer, so this set is null when the key is absent; DeviceType, a non-nullable
		/// enum, holds its zero value instead.
		/// </summary>
		[JsonProperty(PropertyName = "documentUuids")]
		public HashSet<string> DocumentUuids { get; set; }
		[JsonProperty(PropertyName = "roomId")]
		public int? RoomId { get; set; }
	}
}
