/*
 * Request for folders updated since a date across several rooms. The room ids are copied from the
 * given sequence and sent under the name workspaceIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELSAVO.HTTP.JSON
{
	public class MultiListUpdatedFoldersRequest : BaseJsonMessage
	{
		public List<int> workspaceIds { get; set; }
		public DateTime fromDate { get; set; }

		public MultiListUpdatedFoldersRequest(IEnumerable<int> rooms, DateTime from)
		{
			this.workspaceIds = rooms.ToList();
			this.fromDate = from;
		}
	}
}
