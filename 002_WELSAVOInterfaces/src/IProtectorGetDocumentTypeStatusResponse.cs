/*
 * Returns one transaction's UUID together with its ExternalTransactionStatus.
 */
namespace WELSAVO.Interfaces
{
    public interface IProtectorGetDocumentTypeStatusResponse
    {
        string transactionUUID { get; set; }
        ExternalTransactionStatus status { get; set; }
    }
}
