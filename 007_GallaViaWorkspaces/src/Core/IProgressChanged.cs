/*
 * Progress sink for a file transfer that also carries a Kill flag and a Hash string.
 */
namespace GallaVia.Workspaces.Core
{
    public interface IProgressChanged
    {
        void OnProgressChanged(IFileRequestData fileRequestData, long totalBytes, int sentBytes);

        bool Kill { get; set; }

        string Hash { get; set; }
    }
}
