/*
 * Request to restore documents, whose constructor seeds the guid list with exactly one document
 * guid.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
	public class DocumentRestoreRequest : BaseJsonMessage
	{
		public List<string> documentGuidsToRestore = new List<string>();

		public DocumentRestoreRequest(string docGuidToRestore)
			:base()
		{
			documentGuidsToRestore.Add (docGuidToRestore);
		}
	}
}
