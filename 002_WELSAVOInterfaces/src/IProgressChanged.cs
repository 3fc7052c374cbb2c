/*
 * Receives per-file transfer progress, and holds a settable Kill flag and a Hash.
 */
namespace WELSAVO.Interfaces
{
    public interface IProgressChanged
    {
        void OnProgressChanged(IFileRequestData fileRequestData, long totalBytes, int sentBytes);
        bool Kill { get; set; }
        string Hash { get; set; }
    }
}
