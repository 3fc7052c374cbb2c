/*
 * Request for external data by id within one repository.
 */
using System.Collections.Generic;

using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class GetExternalDataRequest : BaseJsonMessage
	{
		public string externalRepository { get; set; }
		public List<string> ids = new List<string>();

		public GetExternalDataRequest(List<string> idsToRetrieve, ExternalRepository repo)
			: base()
		{
			this.externalRepository = repo.ToString();

			// A null id list leaves ids empty; otherwise the ids are copied into it.
			if (idsToRetrieve != null)
			{
				this.ids.AddRange(idsToRetrieve);
			}
		}
	}
}
