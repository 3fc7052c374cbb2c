/*
 * COM-visible contract for per-email client policy queries, print-driver checks and the list of
 * known user IDs.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("683BC291-233E-4431-A82C-7F3058567784"), ComVisible(true)]
    public interface IClient
    {
        /// <summary>
        /// Each entry exposes an email, a server and an integer type.
        /// </summary>
        IUserID[] Items { get; }
        void UpdateAddressesList();
        void UpdateAddressesListAndWaitToFinish(string server);
        bool IsBlockedPrintDriver(string driver);
        bool Exists(string email);
        string SupportedFileTypes();
        string SecureTransferFileTypes(string email);
        bool IsSecuredTransferNotAllowed(string email);
        bool IsSecuredTransferFileNotConverted(string email);
        bool IsWatermarkDefault(string email);
        int GetDownloadOriginalMode(string email);
        int GetDownloadProtectedMode(string email);
        void SetOLCallbacks();
        /// <summary>
        /// Returns sixteen policy values for one email in a single call through out parameters. Two
        /// of them are ints, defaultExpirationDays and whoCanView, and the other fourteen are
        /// bools.
        /// </summary>
        void GetExchangePermissions(string email, out bool canCopy, out bool canEdit, out bool canPrint, out bool spotlight, out bool canDownloadOriginal, out bool canDownloadProtected, out bool watermark, out bool programmaticAccess, out int defaultExpirationDays, out bool curtain, out bool pdfPrint, out int whoCanView, out bool canUseAutoCompleteExchange, out bool canUseAutoCompleteWorkspace, out bool simpleShareEnabled, out bool simpleShareDefault);
    }
}
