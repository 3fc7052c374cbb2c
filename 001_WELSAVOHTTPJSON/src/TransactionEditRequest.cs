/*
 * Carries a transaction UUID and its new status, and the constructor stores the status enum as its
 * member name.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class TransactionEditRequest : BaseJsonMessage
    {
        public string transactionUUID;
        public string status;

        public TransactionEditRequest(string transactionUUID, ExternalTransactionStatus status)
        {
            this.transactionUUID = transactionUUID;
            this.status = status.ToString();
        }
    }
}
