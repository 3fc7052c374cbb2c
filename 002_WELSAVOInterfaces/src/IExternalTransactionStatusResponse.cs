/*
 * Reports one transaction's status, keyed by its UUID, with its result held as JSON text.
 */
namespace WELSAVO.Interfaces
{
    public interface IExternalTransactionStatusResponse
    {
        string TransactionUUID { get; set; }
        string ResultJson { get; set; }
        ExternalTransactionStatus Status { get; set; }
    }
}
