/*
 * Request for the status of one external transaction, identified by its uuid.
 */
namespace WELSAVO.HTTP.JSON
{
	public class ExternalTransactionStatusRequest : BaseJsonMessage
	{
		public string transactionUUID { get; private set; }

		public ExternalTransactionStatusRequest(string transId)
		{
			this.transactionUUID = transId;
		}
	}
}
