/*
 * Result of a restore request, read from JSON by JavaScriptSerializer, which fills these public
 * fields by name: the failed items, an overall success flag and a success level.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class DocumentRestoreResponse
	{
		public List<ProblematicItemJson> problematicItems;
		public bool fullSuccess;
		public SuccessLevel success;

		public static DocumentRestoreResponse CreateFromJason(string json)
		{
			var serializer = new JavaScriptSerializer();
			return serializer.Deserialize<DocumentRestoreResponse>(json);
		}
	}
}
