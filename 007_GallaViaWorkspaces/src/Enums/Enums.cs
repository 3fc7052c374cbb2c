using System;
using System.Collections.Generic;
using System.Linq;
using GallaVia.Workspaces.Enums;


namespace GallaVia.Workspaces.Enums
{
    /// <summary>
    /// Defines the properties of a user's DL.
    /// </summary>
    public enum DistributionlistsOrder
    {
        /// <summary>
        /// Order by Name property of distribution list.
        /// </summary>
        NAME
    }

    /// <summary>
    /// Defines the properties of a user's AD Group in Management Portal Active Directory Groups report.
    /// </summary>
    public enum ActiveDirectoryGroupOrder
    {
        /// <summary>
        /// Order by Output as group name.
        /// </summary>
        GROUP_NAME,

        /// <summary>
        /// Order by Output as update date.
        /// </summary>
        UPDATE_DATE
    }

    /// <summary>
    /// Defines document related properties.
    /// </summary>
    public enum DocumentFormat
    {
        /// <summary>
        /// Members use default numbering from zero in declared order; reordering changes stored
        /// values.
        /// </summary>
        SWF_FORMAT,
        WSD_FORMAT
    }

    public enum CacheDocumentStatus
    {
        /// <summary>
        /// NOT_EXIST is zero, so an unset value reads as not existing.
        /// </summary>
        NOT_EXIST,
        UPLOADING,
        EXISTS,
        ERROR
    }

    /// <summary>
    /// List of Checking User Credentials Results.
    /// </summary>
    public enum CheckCredentialsResult
    {
        /// <summary>
        /// User NAME and PASWORD correct
        /// </summary>
        CREDENTIALS_OK,

        /// <summary>
        /// User NAME and PASSWORD incorrect, but USER still not locked
        /// </summary>
        CREDENTIALS_FAILED,
        /// <summary>
        /// USER is locked
        /// </summary>
        USER_GOT_LOCKED
    }

    /// <summary>
    /// List of the Sorting options in the Document report
    /// </summary>
    public enum DocumentReportOrder
    {
        /// <summary>
        /// Names are sort keys for the report; keep them in step with the server.
        /// </summary>
        FILE_NAME,
        ORIGINAL_UPLOADER,
        LAST_UPDATED,
        LAST_VIEWED,
        SIZE
    }

    /// <summary>
    /// List of the Sorting options in the Domains report
    /// </summary>
    public enum DomainsOrder
    {
        ADDRESS
    }

    /// <summary>
    /// List of the Distribution Lists Report Order
    /// </summary>
    public enum DistributionListsReportOrder
    {
        NAME,
        CREATION_DATE
    }

    /// <summary>
    /// List of the Active Directory Group Type 
    /// </summary>
    public enum ActiveDirectoryGroupType
    {
        AD_DOMAIN_LOCAL_SECURITY_GROUP,
        AD_GLOBAL_SECURITY_GROUP,
        AD_UNIVERSAL_SECURITY_GROUP,
        AD_BUILTIN_SECURITY_GROUP,
        AD_DOMAIN_LOCAL_DISTRIBUTION_GROUP,
        AD_GLOBAL_DISTRIBUTION_GROUP,
        AD_UNIVERSAL_DISTRIBUTION_GROUP,
        AD_UNKNOWN_GROUP_TYPE
    }

    /// <summary>
    /// /API document filters for Shared Documents and Fax related commands
    /// </summary>
    public enum ApiDocumentFilter
    {
        /// <summary>
        /// ALL is zero and is the default filter.
        /// </summary>
        ALL,
        RECENTLY_MODIFIED,
        SHARED_WITH_ME,
        ABOUT_TO_EXPIRE,
        SHARED_BY_ME,
        RECENTLY_VIEWED,
        HIDDEN,
        VALID_ONLY
    }

    /// <summary>
    /// List of fields to order list of API Documents in Secure Document Shares context
    /// </summary>
    public enum ApiDocumentOrderSDS
    {
        /// <summary>
        /// Order by Output as subject.
        /// </summary>
        NAME,

        /// <summary>
        /// Order by document uploader.
        /// </summary>
        SENDER,

        /// <summary>
        /// Order by Email Address of document uploader.
        /// </summary>
        SENDER_ADDRESS,

        /// <summary>
        /// Order by original name with which document was uploaded.
        /// </summary>
        FILE_NAME,

        /// <summary>
        /// Order by date document was last updated.
        /// </summary>
        LAST_UPDATED,

        /// <summary>
        /// Order by date document was last viewed.
        /// </summary>
        LAST_VIEWED,

        /// <summary>
        /// Order by size in bytes of original document file.
        /// </summary>
        SIZE,

        /// <summary>
        /// Order by document type.
        /// </summary>
        TYPE,

        /// <summary>
        /// Order by the relevance of search result.
        /// </summary>
        SCORE,

        /// <summary>
        /// Last member so that earlier values keep their numbers.
        /// </summary>
        MODIFIED_DATE
    }

    /// <summary>
    /// List of fields to order list of API Documents in Virtual Data Room context
    /// </summary>
    public enum ApiDocumentOrderVDR
    {
        /// <summary>
        /// Order by Output as subject.
        /// </summary>
        NAME,

        /// <summary>
        /// Order by document uploader.
        /// </summary>
        SENDER,

        /// <summary>
        /// Order by Email Address of document uploader.
        /// </summary>
        SENDER_ADDRESS,

        /// <summary>
        /// Order by original name with which document was uploaded.
        /// </summary>
        FILE_NAME,

        /// <summary>
        /// Order by date document was last updated.
        /// </summary>
        LAST_UPDATED,

        /// <summary>
        /// Order by date document was last viewed.
        /// </summary>
        LAST_VIEWED,

        /// <summary>
        /// Order by size in bytes of original document file.
        /// </summary>
        SIZE,

        /// <summary>
        /// Order by document type.
        /// </summary>
        TYPE,

        /// <summary>
        /// Order by the relevance of search result.
        /// </summary>
        SCORE,

        /// <summary>
        /// Order by tag name (TagName property of tag)
        /// </summary>
        TAG_NAME
    }

    /// <summary>
    /// List of fields to order list of favorite items
    /// </summary>
    public enum ApiFavoriteItemOrder
    {
        /// <summary>
        /// Sort keys for favorites; STARRED_DATE is the default as zero.
        /// </summary>
        STARRED_DATE,
        MODIFIED_DATE,
        NAME
    }

    /// <summary>
    /// The behaviour of the filters in the Rooms context (V3 API)
    /// </summary>
    public enum ApiFilterScope
    {
        /// <summary>
        /// Filters only relevant to the specific folder
        /// </summary>
        SPECIFIC_FOLDER,

        /// <summary>
        /// Filters apply to the entire room
        /// </summary>
        ENTIRE_ROOM
    }

    /// <summary>
    /// List of document access levels
    /// </summary>
    public enum AccessLevel
    {
        /// <summary>
        /// UNDEFINED is zero, so an unset level reads as undefined.
        /// </summary>
        UNDEFINED,
        OPEN,
        FULL_CONTROL,
        SECURE_TRANSFER
    }

    public enum AggregationStatus
    {
        /// <summary>
        /// Tells whether values over several items are the same or differ.
        /// </summary>
        ALL_SAME,
        MIXED
    }

    public enum CommentMentionType
    {
        EXPLICIT,
        REPLY
    }

    public enum DocumentTagType
    {
        DATE,
        INTEGER,
        STRING
    }

    /// <summary>
    /// /List of the Actions derived from ActionLog service 
    /// </summary>
    public enum ActionLogToShow
    {
        NO_ACTION,
        UPLOADED,
        VIEWED,
        DOWNLOADED,
        UPDATED,
        ANNOTATED,
        COMMENTED,
        RENAMED
    }

    public enum ActiveDirectoryUserType
    {
        TYPICAL_USER,
        CONTACT,
        COMPUTER,
        UNKNOWN_USER_TYPE
    }


    /// <summary>
    /// Enum for Authentication modes shared with Appliance controller. 
    /// Any change of indexes will break relationship with the Appliance CLI
    /// </summary>
    /// <remarks>
    /// EmailSelfEnrollment = 0,
    /// UserPassword = 1,
    /// ADSSO = 2,
    /// GeneralOAuth = 3,
    /// Saml = 4,
    /// MultiMethods = 5,
    /// SystemAccount = 6,
    /// EidpAccount = 7,
    /// OIDCAccount = 8,
    /// TwoFA = 9,
    /// </remarks>
    public enum AuthenticationMethod
    {
        /// <summary>
        /// Implicit numbers here must match the remarks list; reordering breaks the shared indexes.
        /// </summary>
        EMAIL_SELF_ENROLLMENT,
        USER_PASSWORD,
        AD_SSO,
        GENERAL_OAUTH,
        SAML,
        MULTI_METHODS,
        SYSTEM_ACCOUNT,
        EID_ACCOUNT,
        OIDC_ACCOUNT,
        /// <summary>
        /// TWO_FA is 9; new members go after it.
        /// </summary>
        TWO_FA
    }

    public enum ActiveDirectoryActionLogType
    {
        ADD_ACTIVE_DIRECTORY,
        UPDATE_ACTIVE_DIRECTORY,
        DELETE_ACTIVE_DIRECTORY,
        ENABLE_ACTIVE_DIRECTORY,
        DISABLE_ACTIVE_DIRECTORY
    }

    public enum ActiveDirectoryGroupActionType
    {
        CREATE_GROUP,
        DELETE_GROUP
    }

    public enum ADGroupType
    {
        ALL_GROUPS,
        ALL_SECURITY_GROUPS,
        ALL_DISTRIBUTION_GROUPS,
        ALL_BUILTIN_GROUPS,
        ALL_GLOBAL_GROUPS,
        ALL_DOMAIN_LOCAL_GROUPS,
        ALL_UNIVERSAL_GROUPS,
        ALL_GLOBAL_SECURITY_GROUPS,
        ALL_DOMAIN_LOCAL_SECURITY_GROUPS,
        ALL_UNIVERSAL_SECURITY_GROUPS,
        ALL_GLOBAL_DISTRIBUTION_GROUPS,
        ALL_DOMAIN_LOCAL_DISTRIBUTION_GROUPS,
        ALL_UNIVERSAL_DISTRIBUTION_GROUPS
    }

    public enum BlockCipherMode
    {
        /// <summary>
        /// ECB is zero and so the default mode.
        /// </summary>
        ECB,
        CTR
    }

    /// <summary>
    /// List of device types
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// Numbered by position; new device types must be added at the end.
        /// </summary>
        WINDOWS_PLUGIN,
        UPLOADER,
        IOS_APP,
        GALLAVIA_APP,
        ANDROID_APP,
        BROWSER,
        SYNC,
        SHAREPOINT,
        SRE,
        MAC,
        CIFS,
        GOOGLE_DRIVE,
        SALESFORCE_PLUGIN,
        CMIS,
        ONE_DRIVE,
        OFFICE_ONLINE,
        SDK,
        CHROME_EXTENSION
    }

    /// <summary>
/// List of device types by agent
/// </summary>
public enum DeviceTypeByAgent
{
    /// <summary>
    /// Both MACINTOSH and MAC exist as separate values.
    /// </summary>
    IOS,
    GALLAVIA,
    ANDROID,
    WINDOWS,
    MACINTOSH,
    MAC,
    BROWSER,
    CHROME,
    EDGE,
    FIREFOX,
    SAFARI,
    INTERNET_EXPLORER,
    WINDOWS_MOBILE
}

    /// <summary>
    /// List of colors
    /// </summary>
    public enum Color
    {
        GRAY,
        WHITE,
        BLACK,
        RED,
        BLUE
    }

    /// <summary>
    /// List of flag types
    /// </summary>
    public enum AnnotationFlagsEnum
    {
        /// <summary>
        /// Plain sequential values, not bit flags; an item holds one at a time unless stored in a
        /// list.
        /// </summary>
        INVISIBLE,
        HIDDEN,
        PRINT,
        NO_ZOOM,
        NO_ROTATE,
        NO_VIEW,
        READ_ONLY,
        LOCKED,
        TOGGLE_NO_VIEW,
        LOCKED_CONTENTS
    }

    /// <summary>
    /// List of Annotation Types
    /// </summary>
    public enum AnnotationType
    {
        /// <summary>
        /// Geometric types also appear in the smaller enum below with different numbers.
        /// </summary>
        ARROW,
        TEXT_COMMENT,
        INLINE_TEXT_COMMENT,
        STRIKEOUT,
        UNDERLINE,
        HIGHLIGHT,
        FREE_DRAWING,
        LINE,
        CIRCLE,
        SQUARE
    }

    /// <summary>
    /// List of Annotation Geometrical Object Types
    /// </summary>
    public enum AnnotationGeometricalObjectType
    {
        /// <summary>
        /// CIRCLE here is 0, but in AnnotationType it is 8; do not cast between them.
        /// </summary>
        CIRCLE,
        SQUARE,
        LINE
    }

    /// <summary>
    /// List of Annotation Line End Styles
    /// </summary>
    public enum AnnotationLineEndStyle
    {
        /// <summary>
        /// Order matters for numbering; LE_NONE is not zero.
        /// </summary>
        LE_SQUARE,
        LE_CIRCLE,
        LE_DIAMOND,
        LE_OPEN_ARROW,
        LE_CLOSED_ARROW,
        LE_NONE,
        LE_BUTT,
        LE_R_OPEN_ARROW,
        LE_R_CLOSED_ARROW,
        LE_SLASH
    }

    /// <summary>
    /// List of device state
    /// </summary>
    public enum DeviceState
    {
        /// <summary>
        /// ENABLED is zero, so an unset state reads as enabled.
        /// </summary>
        ENABLED,
        DISABLED,
        DISABLED_TYPE,
        WIPED
    }

    /// <summary>
    /// List of device operations
    /// </summary>
    public enum DeviceOperationAuthEnum
    {
        RMS_EMAIL_AUTH,
        MAC,
        INGA_EMAIL_AUTH,
        IOS_EMAIL_AUTH,
        ANDROID_EMAIL_AUTH
    }

    /// <summary>
    /// List of device actions
    /// </summary>
    public enum DeviceAction
    {
        INSTALL,
        UPGRADE,
        UNINSTALL
    }

    public enum DocumentAccessLevel
    {
        /// <summary>
        /// FULL is zero and is the default level.
        /// </summary>
        FULL,
        VIEWER,
        TRACKING,
        NONE
    }

    public enum DownloadType
    {
        /// <summary>
        /// Zero is the controlled download.
        /// </summary>
        DOWNLOAD_CONTROLLED,//Download control (Original/Adjusted/No-original)
        DOWNLOAD_ORIGINAL//Download original
    }

    /// <summary>
    /// Enum for Document status when using API
    /// </summary>
    /// <remarks>
    /// COMPLETED = 0,
    /// IN_PROGRESS = 1,
    /// READY = 2,
    /// ERROR = 3
    /// </remarks>
    public enum DocumentStatusForApi
    {
        /// <summary>
        /// Values match the remarks list; keep the order.
        /// </summary>
        COMPLETED,
        IN_PROGRESS,
        READY,
        ERROR
    }

    /// <summary>
    /// List of DLP statuses
    /// </summary>
    public enum DlpStatus
    {
        /// <summary>
        /// NOT_SCANNED is zero, so a new document starts unscanned.
        /// </summary>
        NOT_SCANNED,

        SCANNING,

        NOT_REQUIRED,

        ERROR,

        TIMEOUT,

        ACCEPTED,

        REJECTED

    }

    /// <summary>
    /// Conversion module statuses
    /// </summary>
    public enum ConversionModuleStatus
    {
        PROCESSING,
        WORKING,
        COMPLETED,
        SKIPPED,
        ERROR,
        TODO
    }

}
