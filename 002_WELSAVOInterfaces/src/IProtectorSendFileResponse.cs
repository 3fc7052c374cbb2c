/*
 * Carries a single transaction UUID as the response to a send-file call.
 */
namespace WELSAVO.Interfaces
{
    public interface IProtectorSendFileResponse
    {
        string transactionUuid { get; set; }
    }
}
