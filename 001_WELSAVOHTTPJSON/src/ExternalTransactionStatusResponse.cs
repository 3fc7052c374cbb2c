/*
 * Status reply for an external transaction, read from JSON: the transaction uuid, a result kept as
 * a raw JSON string, and the status enum.
 */
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class ExternalTransactionStatusResponse : IExternalTransactionStatusResponse
	{
		public string TransactionUUID { get; set; }
		public string ResultJson { get; set; }
		public ExternalTransactionStatus Status { get; set; }

		public static ExternalTransactionStatusResponse CreateFromJson(string json)
		{
			var serializer = new JavaScriptSerializer();
			return serializer.Deserialize<ExternalTransactionStatusResponse>(json);
		}
	}
}
