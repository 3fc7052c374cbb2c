/*
 * Declares per-document permission switches as plain bools, with an expiration value.
 */
namespace WELSAVO.Interfaces
{
    public interface IPermission
    {
        bool DownloadOriginal { get; set; }
        bool DownloadProtected { get; set; }
        bool Copy { get; set; }
        bool Print { get; set; }
        bool Edit { get; set; }
        bool Spotlight { get; set; }
        bool Watermark { get; set; }
        /// <summary>
        /// This is a long here, not a DateTime as in IPermissionInfo, so copying a value between
        /// the two needs a conversion.
        /// </summary>
        long ExpirationDate { get; set; }
        bool NeverExpires { get; set; }
        bool ProgAccess { get; set; }
        bool IsOpenForAnyone { get; set; }
    }
}
