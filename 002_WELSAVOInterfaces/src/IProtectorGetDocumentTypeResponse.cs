/*
 * Returns a transaction UUID, the download type, and whether to push the file.
 */
namespace WELSAVO.Interfaces
{
    public interface IProtectorGetDocumentTypeResponse
    {
        string transactionUuid { get; set; }
        ProtectorDownloadType downloadType { get; set; }
        bool pushFile { get; set; }
    }
}
