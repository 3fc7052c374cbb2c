/*
 * Request listing documents in several rooms. The constructor replaces the default empty list with
 * a copy of the given ids.
 */
using System.Collections.Generic;
using System.Linq;

namespace WELSAVO.HTTP.JSON
{
	public class ListDocumentsInRoomsRequest : BaseJsonMessage
	{
		public List<int> roomIds = new List<int>();

		public ListDocumentsInRoomsRequest(IEnumerable<int> rooms)
			: base()
		{
			this.roomIds = rooms.ToList();
		}
	}
}
