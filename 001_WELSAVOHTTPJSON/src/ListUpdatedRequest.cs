/*
 * Requests for changes since a start time, for one room or for several rooms, exposed as public
 * fields.
 */
using System.Collections.Generic;
using System.Linq;

namespace WELSAVO.HTTP.JSON
{
	public class ListUpdatedRequest : BaseJsonMessage
	{
		public System.DateTime fromDate;
		public int roomId;

		public ListUpdatedRequest(int room, System.DateTime startTime)
			: base()
		{
			this.roomId = room;
			this.fromDate = startTime;
		}
	}

    public class MultiListUpdatedRequest : BaseJsonMessage
    {
        public System.DateTime fromDate;
		public List<int> roomIds;
		/// <summary>
		/// Defaults to true and is not touched by the constructor, so annotation updates are
		/// requested unless this is set to false.
		/// </summary>
		public bool includeAnnotationsUpdate = true;

		public MultiListUpdatedRequest(IEnumerable<int> rooms, System.DateTime startTime)
        {
			this.roomIds = rooms.ToList();
            this.fromDate = startTime;
        }
    }
}
