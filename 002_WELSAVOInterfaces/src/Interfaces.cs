/*
 * Declares the contracts the rest of the program codes against: connection and proxy handling,
 * customization text, document and version metadata, permission edits, Exchange lookups and
 * permissions, external repository folders and documents, and bulk operation results. None of them
 * hold logic. Several expose types defined in this assembly, such as DocPermissions,
 * AnnotationsList, ForwardTypes, ExternalRepository and ConnectionError, so implementations and
 * callers must agree on those shapes.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace WELSAVO.Interfaces
{
    public interface IBulkOperationResponse
    {
        /// <summary>
        /// FullSuccess and Success are set independently, and nothing here ties one to the other.
        /// </summary>
        bool FullSuccess { get; set; }
        /// <summary>
        /// Get-only, so callers add problem items to the existing list instead of replacing it, and
        /// an implementation has to create the list before anyone can add to it.
        /// </summary>
        List<IProblematicItem> ErrorItems { get; }
        SuccessLevel Success { get; set; }
    }

    public interface IConnection
    {
        string LastFoundProxyAddress { get; }
        string ServerUrl { get; set; }
        string ServerHostName { get; }
        string ServerApiUrl { get; }
        ProxyType ProxyType { get; }
        bool UseCredentials { get; }
        string SubdomainHostName { get; }

        void SaveProxySettings(ProxyType proxyType, string addr, string usr, string pass, int port, bool useCredentials);

        bool ShouldAskUserForConnectionSettings();

        bool ShouldAskUserForProxyCredentials();

        /// <summary>
        /// Takes the request by ref, so an implementation may replace the caller's HttpWebRequest
        /// as well as configure it.
        /// </summary>
        void ApplyProxySettings(ref HttpWebRequest request);

        /// <summary>
        /// Each overload reports its outcome as a ConnectionError, where NoError (also spelled Ok,
        /// OK, Success and others) means success. The later overloads take the proxy settings as
        /// arguments, and the last one takes a server URL as well.
        /// </summary>
        ConnectionError TestConnectionSettings();

        ConnectionError TestConnectionSettings(ProxyType proxyType, bool useProxyAuthentication, string proxyUrl, string usr, string pass, int port);

        ConnectionError TestConnectionSettings(string serverUrl, ProxyType proxyType, bool useProxyAuthentication, string proxyUrl, string usr, string pass, int port);

        bool IsConnectedToInternet();

        bool IsConnectedToInternet2();
    }

    public interface ICustomizationResponse
    {
        string ContactUsText { get; set; }
        string ContactUsUrl { get; set; }
        string DownloadPluginMacUrl { get; set; }
        string DownloadPluginWindowsUrl { get; set; }
        string GettingStartedLink { get; set; }
        string HelpText { get; set; }
        string HelpUrl { get; set; }
        string LogoUrl { get; set; }
        string PrivacyPolicyText { get; set; }
        string PrivacyPolicyUrl { get; set; }
        string ProductName { get; set; }
        string QuickStartGuideLink { get; set; }
        bool SendWelcomeEmail { get; set; }
        bool ShowDownloadPluginMacLink { get; set; }
        bool ShowDownloadPluginWindowsLink { get; set; }
        bool ShowGettingStartedLink { get; set; }
        bool ShowQuickStartGuideLink { get; set; }
        bool ShowUserGuideLink { get; set; }
        string SupportText { get; set; }
        string SupportUrl { get; set; }
        string TermsAndConditionsText { get; set; }
        string TermsAndConditionsUrl { get; set; }
        bool UseDefaultLogo { get; set; }
        string UserGuideLink { get; set; }
    }

    public interface IDocumentInfo
    {
        string accessLevel { get; set; }
        string classification { get; set; }
        string contentType { get; set; }
        string documentName { get; set; }
        /// <summary>
        /// Sizes are long, so files larger than Int32.MaxValue bytes still fit.
        /// </summary>
        long downloadPdfSize { get; set; }
        long downloadSize { get; set; }
        string filename { get; set; }
        string folder { get; set; }
        /// <summary>
        /// Nullable, unlike the plain int room, so an implementation can report no folder id at
        /// all.
        /// </summary>
        long? folderId { get; set; }
        string guid { get; set; }
        string lastUpdateDate { get; set; }
        string lastUpdated { get; set; }
        string name { get; set; }
        string objType { get; set; }
        long originalSize { get; set; }
        int pendingRequests { get; set; }
        int percentCompleted { get; set; }
        string previewUrl { get; set; }
        int room { get; set; }
        string secureTransferFile { get; set; }
        string sender { get; set; }
        string type { get; set; }
        string url { get; set; }
        string viewerUrl { get; set; }
        DocPermissions permissionsJson { get; set; }
        AnnotationsList annotationsList { get; set; }
        DocumentCurrentVersion documentCurrentVersion { get; set; }
        string convertedName { get; set; }
        DateTime modifiedDate { get; set; }
        string pdfConversionStatus { get; set; }
        int licenseHoursValid { get; set; }
        bool rmsEnabled { get; set; }
        //values of CacheStatus
        string cacheStatus { get; set; }
    }

    public interface IDocumentVersion
    {
        string VersionUuid { get; set; }
        string VersionCreatorAddress { get; set; }
        bool IsCurrentVersion { get; set; }
        string Filename { get; set; }
        DateTime CreationDate { get; set; }
        DateTime UpdateDate { get; set; }
    }

    public interface IEditPermissionsParams
    {
        /// <summary>
        /// Document GUIDs, folder paths and entities are get-only lists filled in place;
        /// EditAllEntities and PermissionSet are the only settable members.
        /// </summary>
        List<string> DocumentGuids { get; }
        bool EditAllEntities { get; set; }
        List<string> FolderPaths { get; }
        IPermissionSet PermissionSet { get; set; }
        List<IPermittedEntityBase> PermittedEntities { get; }
    }

    public interface IExchangeAutocompleteSingleResult
    {
        bool DistributionList { get; set; }
        string Name { get; set; }
        string ActiveDirectoryGroupGuid { get; set; }
        string Location { get; set; }
    }

    public interface IExchangePermissions
    {
        bool CanCopy { get; set; }
        bool CanEdit { get; set; }
        bool CanPrint { get; set; }
        bool Spotlight { get; set; }
        bool CanDownloadOriginal { get; set; }
        bool CanDownloadProtected { get; set; }
        bool Watermark { get; set; }
        bool ProgrammaticAccess { get; set; }
        /// <summary>
        /// Expiry is given as a day count, not a date.
        /// </summary>
        int DefaultExpirationDays { get; set; }
        bool Curtain { get; set; }
        bool PdfPrint { get; set; }
        ForwardTypes whoCanView { get; set; }
    }

    public interface IExternalData
    {
        /// <summary>
        /// Free-form string pairs plus an ID; the external document, folder and room shapes below
        /// each carry one.
        /// </summary>
        Dictionary<string, string> Data { get; set; }
        string ID { get; set; }
    }

    public interface IExternalDocCreationData
    {
        string ExternalId { get; set; }
        string ModifiedDate { get; set; }
        string Name { get; set; }
        long Size { get; set; }
        string FolderExternalId { get; set; }
        IExternalData ExternalData { get; set; }
    }

    public interface IExternalFolderCreationData
    {
        string ExternalId { get; set; }
        /// <summary>
        /// Folders point to their parent by external id, and documents point to their folder by
        /// FolderExternalId, so a tree can be rebuilt from flat lists.
        /// </summary>
        string ParentExternalId { get; set; }
        string Name { get; set; }
        IExternalData ExternalData { get; set; }
    }

    public interface IExternalFolderTreeInfo
    {
        /// <summary>
        /// A flat folder list for one int room, tagged with the repository kind as an
        /// ExternalRepository value.
        /// </summary>
        List<IExternalFolderCreationData> FoldersData { get; set; }
        int Room { get; set; }
        ExternalRepository ExternalRepository { get; set; }
    }

    public interface IExternalRepositoryIdentifier
    {
        string externalId { get; set; }
        /// <summary>
        /// Here the repository is a plain string rather than the ExternalRepository enum.
        /// </summary>
        string externalRepository { get; set; }
    }

    public interface IExternalRoomResponse
    {
        string ExternalId { get; set; }
        bool IsConnected { get; set; }
        IExternalData ExternalData { get; set; }
    }
}
