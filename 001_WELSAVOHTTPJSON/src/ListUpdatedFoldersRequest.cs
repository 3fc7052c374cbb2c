/*
 * Request for folders in one room updated since the given date.
 */
using System;

namespace WELSAVO.HTTP.JSON
{
	public class ListUpdatedFoldersRequest : BaseJsonMessage
	{
		public int roomId { get; set; }
		public DateTime fromDate { get; set; }

		public ListUpdatedFoldersRequest (int room, DateTime from)
			: base()
		{
			this.roomId = room;
			this.fromDate = from;
		}
	}
}
