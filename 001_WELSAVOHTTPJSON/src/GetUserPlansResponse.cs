/*
 * Turns the user-data JSON into UserPlansResponse. The constructor parses a UserData object and
 * copies its abilities, identity and policy objects across. It converts capability names to
 * OrgCapabilityType values and room records to IVDR. GetSecureTransferFileTypes then reads the
 * secureTransferMode bit mask from the copied abilities and joins the file-type lists of each set
 * bit. The remaining classes are the JSON shapes the serializer fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class UserPlansResponse
    {
        public string FullName { get; set; }
        public string Guid { get; set; }

        public OrganizationPolicies OrgPolicies { get; set; }
        public UserAbilities ServerResponse { get; set; }
        public ExchangePermissions DefaultExchangePermissions { get; set; }
        public SyncPolicyResponse OrganizationSyncPolicy { get; set; }

        /// <summary>
        /// Initialized at declaration and filled by the constructor, so Capabilities is not null;
        /// the private setter stops callers from replacing it.
        /// </summary>
        private List<OrgCapabilityType> m_Capabilities = new List<OrgCapabilityType>();
        public List<OrgCapabilityType> Capabilities
        {
            get { return m_Capabilities; }
            private set { m_Capabilities = value; }
        }

        public List<IVDR> Rooms { get; set; }

        /// <summary>
        /// Parses with MaxJsonLength at Int32.MaxValue because the payload carries the whole room
        /// list.
        /// </summary>
        public UserPlansResponse(string json)
        {
            var serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
            var data = serializer.Deserialize<UserData>(json);
            ServerResponse = data.abilities;
            Guid = data.userGuid;
            FullName = data.fullName;
            OrgPolicies = data.organizationPolicyJson;
            DefaultExchangePermissions = data.defaultExchangePermissions;
            OrganizationSyncPolicy = data.organizationSyncPolicyJson;

            // An absent orgCapabilities array leaves Capabilities empty rather than null.
            if (data.orgCapabilities != null)
            {
                foreach (string capability in data.orgCapabilities)
                {
                    // Enum.IsDefined with a string matches member names exactly, case included.
                    // Unknown or differently cased names, and numeric strings such as "3", are
                    // skipped instead of reaching Enum.Parse; duplicate names are each added.
                    if (Enum.IsDefined(typeof(OrgCapabilityType), capability))
                    {
                        OrgCapabilityType cap = (OrgCapabilityType)Enum.Parse(typeof(OrgCapabilityType), capability);
                        m_Capabilities.Add(cap);
                    }
                }
            }

            // Rooms is a list after construction in every case: an absent RoomList or Items yields
            // an empty one. The cast succeeds because RoomInfo implements IVDR.
            if (data.RoomList != null && data.RoomList.Items != null)
            {
                Rooms = data.RoomList.Items.Cast<IVDR>().ToList();
            }
            else
            {
                Rooms = new List<IVDR>();
            }
        }

        /// <summary>
        /// Reads from the copied abilities and throws NullReferenceException if the JSON had no
        /// abilities object.
        /// </summary>
        public bool GetSecurityTransferNotAllowed()
        {
            return ServerResponse.secureTransferNotAllowed;
        }

        /// <summary>
        /// Ignores the plan: it splits the string obtained for key "SupportedFormats" on ';', with
        /// the listed extensions passed as the default. Empty segments, such as one from a trailing
        /// ';', stay in the result.
        /// </summary>
        public string[] GetSupportedFileTypes()
        {
            var fileTypes = Settings.Portable.GetStringSafe("SupportedFormats", "doc;xls;ppt;pdf;docx;xlsx;pptx;pps;ppsx;rtf;txt;eps;jpg;jpe;jpeg;gif;bmp;png;tif;tiff;psd");
            return fileTypes.Split(';');
        }

        /// <summary>
        /// Collects file types for each mode bit set in secureTransferMode, in AllFiles, Office,
        /// Pdf, Images, Other order, and keeps duplicates. Mode 6 sets Office (2) and Pdf (4) but
        /// not AllFiles (1), giving the eight Office extensions then "pdf", nine entries in all.
        /// Mode 5 gives "pdf" twice, and mode 0 gives an empty array.
        /// </summary>
        public string[] GetSecureTransferFileTypes()
        {
            string[] fileTypes = null;
            List<string> fileTypeList = new List<string>();

            if (HasPlan(ServerResponse.secureTransferMode, SecureTransferModes.AllFiles))
            {
                fileTypeList.AddRange(Settings.Portable.GetStringSafe("SecureTransferModeAllFiles", "odt;ods;odp;sxw;sxc;sxi;rtf;txt;ps;doc;xls;ppt;pps;docx;xlsx;pptx;ppsx;pdf;jpg;jpe;jpeg;png;gif;bmp;tif;tiff;psd;eps").Split(';'));
            }

            if (HasPlan(ServerResponse.secureTransferMode, SecureTransferModes.Office))
            {
                fileTypeList.AddRange(Settings.Portable.GetStringSafe("SecureTransferModeOffice", "doc;xls;ppt;pps;docx;xlsx;pptx;ppsx").Split(';'));
            }

            if (HasPlan(ServerResponse.secureTransferMode, SecureTransferModes.Pdf))
            {
                fileTypeList.AddRange(Settings.Portable.GetStringSafe("SecureTransferModePdf", "pdf").Split(';'));
            }

            if (HasPlan(ServerResponse.secureTransferMode, SecureTransferModes.Images))
            {
                fileTypeList.AddRange(Settings.Portable.GetStringSafe("SecureTransferModeImages", "odt;ods;odp;sxw;sxc;sxi;rtf;txt;ps;doc;xls;ppt;pps;docx;xlsx;pptx;ppsx;pdf;jpg;jpe;jpeg;png;gif;bmp;tif;tiff;psd;eps").Split(';'));
            }

            // fileTypes serves here as a temporary; the full list overwrites it below, so the
            // initial null is never returned.
            if (HasPlan(ServerResponse.secureTransferMode, SecureTransferModes.Other))
            {
                fileTypes = Settings.Portable.GetStringSafe("SecureTransferModeOther", "odt;ods;odp;sxw;sxc;sxi;rtf;txt;ps").Split(';');
                fileTypeList.AddRange(fileTypes);
            }

            fileTypes = fileTypeList.ToArray();
            return fileTypes;
        }

        /// <summary>
        /// Bit flags matched against the server's integer mask; each value is a distinct power of
        /// two, so modes combine by addition, e.g. Office|Images = 10.
        /// </summary>
        enum SecureTransferModes
        {
            AllFiles = 1,
            Office = 2,
            Pdf = 4,
            Images = 8,
            Other = 16
        }

        /// <summary>
        /// True only when every bit of planMode is set in the mask. For mask 10 and Images (8), 8
        /// &amp; 10 = 8, so true; for Pdf (4), 4 &amp; 10 = 0, so false.
        /// </summary>
        bool HasPlan(int secureTransferMode, SecureTransferModes planMode)
        {
            return (((int)planMode & secureTransferMode) == (int)planMode);
        }
    }

    /// <summary>
    /// Public fields filled by name from the abilities object; values absent from the JSON stay
    /// false or 0, and secureTransferMode is the mask tested by HasPlan.
    /// </summary>
    public class UserAbilities
    {
        public bool advancedSearch;
        public bool canSend;
        public bool noDownloadControlled;
        public int daysDocumentAvailable;
        public int daysDocumentAvailableAfterExpiration;
        public long maxDocumentSize;
        public long maxStorageSize;
        public int numberOfAttachmentsPerEmail;
        public int numberOfRecipientsPerEmail;
        public int numberOfMaxUploadNewVersion;
        public bool sendFlavor;
        public bool spotlight;
        public bool vdrFlavor;
        public bool fullLogExport;
        public bool offlineSeal;
        public bool noCurtain;
        public bool horizontalWatermark;
        public bool noPdfPrinters;
        public int secureTransferMode;
        public bool noViewerForDownloadOriginal;
        public bool secureTransferNotAllowed;
        public bool orgAdminsCannotTrack;
        public bool roomAdminsCannotTrack;
        public bool forwardBlocked;
        public bool downloadDefaultOriginal;
        public bool downloadDefaultOff;
        public bool watermarkDefaultOff;
        public bool sortByLastModified;
        public bool watermarkOriginal;
        public bool pinRequired;
        public bool javaPrinting;
        public bool noDownload;
        public bool enableAdvancedUploader;
        public bool syncFlavor;
        public Policies exchangesPolicy;
        public Policies workspacesPolicy;
    }

    /// <summary>
    /// Top-level shape of the user-data JSON; the UserPlansResponse constructor parses into this
    /// and copies each member out.
    /// </summary>
    public class UserData
    {
        public string fullName { get; set; }
        public UserAbilities abilities { get; set; }
        public List<String> orgCapabilities { get; set; }
        public ListRoomInfo RoomList { get; set; }
        public OrganizationPolicies organizationPolicyJson { get; set; }
        public ExchangePermissions defaultExchangePermissions { get; set; }
        public SyncPolicyResponse organizationSyncPolicyJson { get; set; }
        public string userGuid { get; set; }
    }

    public class ExchangePermissions : IExchangePermissions
    {
        public bool CanCopy { get; set; }
        public bool CanEdit { get; set; }
        public bool CanPrint { get; set; }
        public bool Spotlight { get; set; }
        public bool CanDownloadOriginal { get; set; }
        public bool CanDownloadProtected { get; set; }
        public bool Watermark { get; set; }
        public bool ProgrammaticAccess { get; set; }
        public int DefaultExpirationDays { get; set; }
        public bool Curtain { get; set; }
        public bool PdfPrint { get; set; }
        public ForwardTypes whoCanView { get; set; }
    }

    /// <summary>
    /// Nullable members let a caller tell a policy absent from the JSON (null) apart from one set
    /// to false or 0.
    /// </summary>
    public class OrganizationPolicies : IOrganizationPolicies
    {
        public bool? IsAllowedToShareAnnotationsWithWorkspaceAdmins { get; set; }
        public bool? IsAllowedToShareAnnotationsWithAllWorkspaceGroups { get; set; }
        public bool? IsAllowedToShareAnnotationsWithSelectedGroups { get; set; }
        public bool? IsAllowedToShareAnnotationsWithUsersManually { get; set; }
        public bool? AllowDownloadOriginal { get; set; }
        public bool? AllowDownloadProtected { get; set; }
        public bool? IsAllowedToShareDocumentsWithWorkspaceAdmins { get; set; }
        public bool? IsAllowedToShareDocumentsWithAllWorkspaceGroups { get; set; }
        public bool? IsAllowedToShareDocumentsWithSelectedGroups { get; set; }
        public bool? IsAllowedToShareDocumentsWithUsersManually { get; set; }
        public bool? EnableBandwidthLimit { get; set; }
        public int? UploadBandwidthLimit { get; set; }
        public int? DownloadBandwidthLimit { get; set; }
        public bool? GlobalDownloadControlled { get; set; }
        public bool? AllowTrackingFromMicrosoftOfficeDocuments { get; set; }
    }

    /// <summary>
    /// Follows the same nullable scheme, where null means the key was absent.
    /// </summary>
    public class Policies : IPolicies
    {
        public bool? allowPrintingToPdf { get; set; }
        public bool? disableCurtain { get; set; }
        public bool? disablePasscodeLock { get; set; }
        public bool? allowNonControllableFileTypes { get; set; }
        public bool? protectImagesInExchangeDocuments { get; set; }
        public bool? useAutoComplete { get; set; }
        public bool? enableSimpleSharing { get; set; }
        public bool? simpleSharingDefault { get; set; }
        public bool? disableWdSentItems { get; set; }
        public bool? protectImagesInWorkspaces { get; set; }
    }

    /// <summary>
    /// Wraps the room array of the user-data JSON under Items, with RoomInfo carrying each entry.
    /// </summary>
    public class ListRoomInfo
    {
        public List<RoomInfo> Items { get; set; }
    }
}
