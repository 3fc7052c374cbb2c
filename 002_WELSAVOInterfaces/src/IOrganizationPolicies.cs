/*
 * Carries organization-level switches for downloads, for sharing annotations and documents, for
 * bandwidth limits and for tracking from Microsoft Office documents.
 */
namespace WELSAVO.Interfaces
{
    public interface IOrganizationPolicies
    {
        /// <summary>
        /// Every member is nullable, so a value can be absent rather than false or zero; readers
        /// must handle null, for example with ?? or GetValueOrDefault.
        /// </summary>
        bool? AllowDownloadOriginal { get; set; }
        bool? AllowDownloadProtected { get; set; }
        int? DownloadBandwidthLimit { get; set; }
        bool? EnableBandwidthLimit { get; set; }
        bool? GlobalDownloadControlled { get; set; }
        bool? IsAllowedToShareAnnotationsWithAllWorkspaceGroups { get; set; }
        bool? IsAllowedToShareAnnotationsWithSelectedGroups { get; set; }
        bool? IsAllowedToShareAnnotationsWithUsersManually { get; set; }
        bool? IsAllowedToShareAnnotationsWithWorkspaceAdmins { get; set; }
        bool? IsAllowedToShareDocumentsWithAllWorkspaceGroups { get; set; }
        bool? IsAllowedToShareDocumentsWithSelectedGroups { get; set; }
        bool? IsAllowedToShareDocumentsWithUsersManually { get; set; }
        bool? IsAllowedToShareDocumentsWithWorkspaceAdmins { get; set; }
        int? UploadBandwidthLimit { get; set; }
        bool? AllowTrackingFromMicrosoftOfficeDocuments { get; set; }
    }
}
