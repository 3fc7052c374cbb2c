/*
 * Request to download a document by guid, with the download type sent as its enum name.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class DownloadDocumentRequest : BaseJsonMessage
	{
		public string documentGuid
		{
			get;
			set;
		}

		public string downloadType
		{
			get;
			set;
		}

		/// <summary>
		/// Without an explicit type, the request asks for CurrentDocumentUsingPool.
		/// </summary>
		public DownloadDocumentRequest(string docId)
		{
			this.documentGuid = docId;
			this.downloadType = DownloadTypes.CurrentDocumentUsingPool.ToString ();
		}

		public DownloadDocumentRequest(string docId, DownloadTypes dt)
		{
			this.documentGuid = docId;
			this.downloadType = dt.ToString ();
		}
	}
}
