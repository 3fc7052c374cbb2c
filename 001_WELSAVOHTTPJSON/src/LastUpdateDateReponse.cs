/*
 * Latest folder and document update dates read from JSON; a date missing from the JSON stays at
 * DateTime.MinValue.
 */
using System;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class LastUpdateDateReponse
	{
		public DateTime latestFolderUpdateDate { get; set; }
		public DateTime latestDocumentUpdateDate { get; set; }

		public static LastUpdateDateReponse CreateFromJson(string json)
		{
			var serializer = new JavaScriptSerializer();
			return serializer.Deserialize<LastUpdateDateReponse>(json);
		}
	}
}
