/*
 * Holds workspace policy switches under lower-case names, each as a nullable bool.
 */
namespace WELSAVO.Interfaces
{
    public interface IPolicies
    {
        /// <summary>
        /// A null member means the value is absent, which is not the same as false; readers must
        /// choose a fallback for it.
        /// </summary>
        bool? allowNonControllableFileTypes { get; set; }
        bool? allowPrintingToPdf { get; set; }
        bool? disableCurtain { get; set; }
        bool? disablePasscodeLock { get; set; }
        bool? disableWdSentItems { get; set; }
        bool? enableSimpleSharing { get; set; }
        bool? protectImagesInExchangeDocuments { get; set; }
        bool? protectImagesInWorkspaces { get; set; }
        bool? simpleSharingDefault { get; set; }
        bool? useAutoComplete { get; set; }
    }
}
