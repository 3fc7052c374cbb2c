/*
 * List of external rooms read from JSON, with the length limit raised to int.MaxValue. Each
 * RoomExternalDataEx gives an external id, a status string and the room's external data.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
	public class ListExternalRoomsResponse
	{
		public List<RoomExternalDataEx> externalRooms { get; set; }

		public static ListExternalRoomsResponse CreateFromJson(string json)
		{
			var serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
			return serializer.Deserialize<ListExternalRoomsResponse>(json);
		}
	}

	public class RoomExternalDataEx
	{
		public string ExternalId { get; set; }
		public string ExternalRoomStatus { get; set; }
		public ExternalDataJson RoomExternalData { get; set; }
	}
}
