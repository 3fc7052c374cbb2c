/*
 * Lists two download kinds: DOWNLOAD_CONTROLLED (0), which is the default, and DOWNLOAD_ORIGINAL
 * (1).
 */
namespace WELSAVO.Interfaces
{
    public enum ProtectorDownloadType
    {
        DOWNLOAD_CONTROLLED,
        DOWNLOAD_ORIGINAL
    }
}
