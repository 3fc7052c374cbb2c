/*
 * Paged list of document types: a total count plus the returned items.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
	public class DocumentsTypesReponse
	{
		public int Total { get; set; }
		public List<DocumentType> Items { get; set; }
	}
}
