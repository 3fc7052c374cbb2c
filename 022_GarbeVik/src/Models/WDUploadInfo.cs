/*
 * Holds the result of one upload: two URLs, a support flag, download permission and a server GUID,
 * all set once by the constructor.
 */
namespace GarbeVik.Models {
  public class WDUploadInfo : IWDUploadInfo {
    public string Url { get; private set; }
    public string ViewURL { get; private set; }
    /// <summary>
    /// Held as a string rather than a bool, unlike DownloadEnabled.
    /// </summary>
    public string IsSupportedFileType { get; private set; }
    public bool DownloadEnabled { get; private set; }
    public string ServerGUID { get; private set; }

    public WDUploadInfo(string url, string viewURL, string isSupportedFileType, 
      bool downloadEnabled, string serverGuid) {
      Url = url;
      ViewURL = viewURL;
      IsSupportedFileType = isSupportedFileType;
      DownloadEnabled = downloadEnabled;
      ServerGUID = serverGuid;
    }
  }
}
