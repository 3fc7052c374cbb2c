/*
 * Upload result: two URLs, a download flag, and a file-type indicator typed as a string.
 */
namespace GarbeVik.Models
{
    public interface IWDUploadInfo
    {
        string Url { get; }
        string ViewURL { get; }
        string IsSupportedFileType { get; }
        bool DownloadEnabled { get; }
    }
}
