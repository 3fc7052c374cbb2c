/*
 * Asks for the status of one transaction by its UUID.
 */
namespace WELSAVO.Interfaces
{
    public interface IProtectorGetDocumentTypeStatusRequest
    {
        string transactionUUID { get; set; }
    }
}
