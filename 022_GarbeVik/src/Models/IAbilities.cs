/*
 * Read-only capability flags and defaults: secure transfer, copy, edit, print, download,
 * watermark, spotlight, curtain, PDF print, auto-complete and simple-share options, along with
 * default expiration days.
 */
namespace GarbeVik.Models
{
    public interface IAbilities
    {
        bool IsSecuredTransferAllowed { get; }
        bool IsWatermarkDefault { get; }
        /// <summary>
        /// The two download permissions use the three-state PermissionMode, while the other
        /// capabilities are plain bools.
        /// </summary>
        PermissionMode DownloadOriginalPermissions { get; }
        PermissionMode DownloadProtectedPermissions { get; }
        bool CanCopy { get; }
        bool CanEdit { get; }
        bool CanPrint { get; }
        bool AllowSpotlight { get; }
        bool CanDownloadOriginal { get; }
        bool CanDownloadProtected { get; }
        bool AllowWatermark { get; }
        bool AllowProgrammaticAccess { get; }
        int DefaultExpirationDays { get; }
        bool AllowCurtain { get; }
        bool AllowPDFPrint { get; }
        int WhoGetsPermissions { get; }
        bool CanUseExchangeAutoComplete { get; }
        bool CanUseWorkspaceAutoComplete { get; }
        bool SimpleShareEnabled { get; }
        bool SimpleShareDefault { get; }
    }
}
