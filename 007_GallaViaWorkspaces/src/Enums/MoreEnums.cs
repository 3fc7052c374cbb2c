namespace GallaVia.Workspaces.Enums
{
    /// <summary>
    /// Download kinds a caller may ask for.
    /// </summary>
    public enum DownloadTypes
    {
        MAX_ALLOWED,
        ORIGINAL,
        PROTECTED
    }

    /// <summary>
    /// Which embedded notifications a request covers.
    /// </summary>
    public enum EmbeddedNotificationsFilter
    {
        ALL,
        UNREAD
    }

    /// <summary>
    /// Status of a validated entity.
    /// </summary>
    public enum EntityStatusCode
    {
        SUCCESS,
        FAILURE
    }

    /// <summary>
    /// Kinds of permitted entities.
    /// </summary>
    public enum EntityType
    {
        DISTRIBUTION_LIST,
        DOMAIN,
        EVERYONE,
        GROUP,
        USER,
        ACTIVE_DIRECTORY_GROUP
    }

    /// <summary>
    /// Expiration choices of a permission.
    /// </summary>
    public enum ExpirationOptions
    {
        DEFAULT,
        NEVER,
        SPECIFIC
    }

    /// <summary>
    /// External identity provider types (bbid, oauth2 or adfs).
    /// </summary>
    public enum ExternalIDPType
    {
        BBID,
        OAUTH2,
        ADFS
    }

    /// <summary>
    /// Live status of a cloud external workspace.
    /// </summary>
    public enum ExternalRepositoryCloudStatus
    {
        CONNECTED,
        DISCONNECTED
    }

    /// <summary>
    /// External repository type as shown to the user.
    /// </summary>
    public enum ExternalRepositoryShowValue
    {
        SHAREPOINT,
        CIFS,
        ONEDRIVE,
        GOOGLE_DRIVE,
        BOX,
        DROPBOX,
        IMANAGE
    }

    /// <summary>
    /// External repository types.
    /// </summary>
    public enum ExternalRepositoryType
    {
        SHAREPOINT,
        CIFS,
        ONEDRIVE,
        GOOGLE_DRIVE,
        BOX,
        DROPBOX,
        IMANAGE
    }

    /// <summary>
    /// Formats of a converted document; the name is sent in the path.
    /// </summary>
    public enum FileFormat
    {
        ORIGINAL,
        PDF
    }

    /// <summary>
    /// Full text search states.
    /// </summary>
    public enum FtsEnum
    {
        FTS_ENABLED,
        FTS_DISABLED
    }

    /// <summary>
    /// GDPR status of an organization.
    /// </summary>
    public enum GdprStatus
    {
        ENABLED,
        DISABLED
    }

    /// <summary>
    /// Actions on a group in the group log.
    /// </summary>
    public enum GroupActionType
    {
        CREATED,
        DELETED,
        MEMBER_ADDED,
        MEMBER_REMOVED
    }

    /// <summary>
    /// Distribution list types to list.
    /// </summary>
    public enum GroupTypeRequest
    {
        ALL,
        PERSONAL,
        ORGANIZATION
    }

    /// <summary>
    /// Orders of the groups report.
    /// </summary>
    public enum GroupsReportOrder
    {
        GROUP_NAME,
        UPDATE_DATE
    }

    /// <summary>
    /// Actions performed by an integrated-app user.
    /// </summary>
    public enum IappUserActionType
    {
        ADDED,
        EDITED,
        DELETED
    }

    /// <summary>
    /// Levels of integrated-app users.
    /// </summary>
    public enum IappUserLevel
    {
        ADMIN,
        SUPPORT
    }

    /// <summary>
    /// Object types sent as objType; UNDEFINED is never sent.
    /// </summary>
    public enum JsonObjectTypes
    {
        UNDEFINED
    }

    /// <summary>
    /// Types of a watermark content line.
    /// </summary>
    public enum LineContentType
    {
        TEXT,
        USER_NAME,
        USER_EMAIL,
        DATE,
        TIME
    }

    /// <summary>
    /// How notifications are marked.
    /// </summary>
    public enum MarkOperationNotification
    {
        READ,
        UNREAD
    }

    /// <summary>
    /// How often notifications are sent.
    /// </summary>
    public enum NotificationPeriod
    {
        NEVER,
        IMMEDIATELY,
        DAILY,
        WEEKLY
    }

    /// <summary>
    /// States of an OAuth account.
    /// </summary>
    public enum OauthAccountState
    {
        ACTIVE,
        INACTIVE
    }

    /// <summary>
    /// Attributes of an organization tier.
    /// </summary>
    public enum OrgAttributeType
    {
        NONE
    }

    /// <summary>
    /// Values are explicit to match the server's numbering. Never renumber; add new members with new numbers.
    /// </summary>
    public enum OrgCapabilityType
    {
        NONE = 0,
        ADD_ORG_ADMIN = 1,
        REMOVE_ORG_ADMIN = 2,
        MANAGE_USERS_VDR = 3,
        MANAGE_USERS_SIC = 4,
        MANAGE_USERS_SYNC = 5,
        MANAGE_USERS_SDS = 6,
        CREATE_ROOM_VDR = 7,
        CREATE_ROOM_SIC = 8,
        MANAGE_DEVICES = 9,
        DELETE_ROOM_VDR = 10,
        DELETE_ROOM_SIC = 11,
        EDIT_ROLES = 12,
        POST_DOC_SDS = 13,
        EDIT_DISTLISTS = 14,
        EDIT_CLASSIFICATIONS = 15,
        EDIT_TAGS = 16,
        MANAGE_ALL_ROOMS = 17,
        MANAGE_ADMIN_DATA = 18,
        POST_DOC_VDR = 19,
        POST_DOC_SIC = 20,
        HAVE_PERSONAL_SYNC = 21,
        FREE_SLOT = 22,
        LIST_DOCUMENT_VERSIONS = 23,
        SET_DOCUMENT_CURRENT_VERSION = 24,
        EDIT_POLICY = 25,
        createLimitedUserWs = 26,
        softDeleteUserWs = 27
    }

    /// <summary>
    /// Organization licence types: trial or paid.
    /// </summary>
    public enum OrgLicenseType
    {
        TRIAL,
        PAID
    }

    /// <summary>
    /// Organization roles.
    /// </summary>
    public enum OrgRoleType
    {
        ORGANIZATION_ADMIN,
        USER_MANAGER
    }

    /// <summary>
    /// Areas of the organization audit log.
    /// </summary>
    public enum OrganizationAuditAreaEnum
    {
        USERS,
        DOMAINS,
        POLICIES,
        WORKSPACES,
        GROUPS
    }

    /// <summary>
    /// Customizable organization fields.
    /// </summary>
    public enum OrganizationCustomizationFields
    {
        LOGO,
        COLORS
    }

    /// <summary>
    /// Actions on an organization role.
    /// </summary>
    public enum OrganizationRoleActionType
    {
        ADDED,
        REMOVED
    }

    /// <summary>
    /// Customizable subdomain fields.
    /// </summary>
    public enum OrganizationSubdomainCustomizationFields
    {
        LOGO,
        COLORS
    }

    /// <summary>
    /// Status of the PDF conversion of a document.
    /// </summary>
    public enum PdfConversionStatus
    {
        NOT_STARTED,
        IN_PROGRESS,
        COMPLETED,
        FAILED
    }

    /// <summary>
    /// Admin actions on a permission request.
    /// </summary>
    public enum PermissionRequestAdminAction
    {
        APPROVE,
        DENY
    }

    /// <summary>
    /// Kinds of access a requester asks for.
    /// </summary>
    public enum PermissionRequestType
    {
        VIEW,
        DOWNLOAD,
        EDIT
    }

    /// <summary>
    /// Kinds of access a requester asks for, as sent by external interfaces.
    /// </summary>
    public enum PermissionRequestTypeExternalInterface
    {
        VIEW,
        DOWNLOAD,
        EDIT
    }

    /// <summary>
    /// Names of permission templates.
    /// </summary>
    public enum PermissionTemplateNameRequest
    {
        VIEWER,
        CONTRIBUTOR,
        ADMIN
    }

    /// <summary>
    /// Types of permission templates.
    /// </summary>
    public enum PermissionTemplateType
    {
        PREDEFINED,
        CUSTOM
    }

    /// <summary>
    /// Templates applied to protected documents.
    /// </summary>
    public enum ProtectAnywhereTemplateName
    {
        VIEW_ONLY,
        NO_ACCESS
    }

    /// <summary>
    /// Whether the original is small enough for direct download.
    /// </summary>
    public enum ReadyForDownloadOriginal
    {
        YES,
        NO
    }

    /// <summary>
    /// Orders of the exchange recycle bin.
    /// </summary>
    public enum RecycleBinExchangeDocumentsOrder
    {
        DISPLAY_NAME,
        DELETE_DATE
    }

    /// <summary>
    /// Orders of the workspace documents recycle bin.
    /// </summary>
    public enum RecycleBinWorkspaceDocumentsOrder
    {
        DISPLAY_NAME,
        DELETE_DATE
    }

    /// <summary>
    /// Orders of the workspaces recycle bin.
    /// </summary>
    public enum RecycleBinWorkspacesOrder
    {
        NAME,
        DELETE_DATE
    }

    /// <summary>
    /// Names match server strings, and the order runs from most to least access.
    /// </summary>
    public enum RoomAccessLevel
    {
        ADMIN,
        CONTRIBUTOR,
        VIEWER
    }

    /// <summary>
    /// Kinds of entities in a workspace.
    /// </summary>
    public enum RoomEntityType
    {
        USER,
        GROUP,
        DOMAIN,
        DISTRIBUTION_LIST,
        EVERYONE,
        ACTIVE_DIRECTORY_GROUP
    }

    /// <summary>
    /// Workspace kinds to search.
    /// </summary>
    public enum RoomSearchType
    {
        WORKSPACE,
        EXTERNAL_WORKSPACE
    }

    /// <summary>
    /// Orders of the workspaces report.
    /// </summary>
    public enum RoomsReportOrder
    {
        NAME,
        CREATION_DATE
    }

    /// <summary>
    /// Scopes of an autocomplete search.
    /// </summary>
    public enum SearchContext
    {
        GLOBAL,
        WORKSPACE,
        FOLDER
    }

    /// <summary>
    /// Filters of a search.
    /// </summary>
    public enum SearchFilter
    {
        WORKSPACE,
        FOLDER,
        DOCUMENT
    }

    /// <summary>
    /// Orders of search results.
    /// </summary>
    public enum SearchOrder
    {
        NAME,
        DATE
    }

    /// <summary>
    /// Signing algorithms of a system account.
    /// </summary>
    public enum SigningAlgorithm
    {
        DSA,
        RSA
    }

    /// <summary>
    /// Names match server text.
    /// </summary>
    public enum SuccessLevel
    {
        FULL,
        NONE,
        PARTIAL
    }

    /// <summary>
    /// Orders of the tags list.
    /// </summary>
    public enum TagsOrder
    {
        NAME
    }

    /// <summary>
    /// Filters of template permissions.
    /// </summary>
    public enum TemplatePermissionsFilter
    {
        ALL
    }

    /// <summary>
    /// Statuses of an external transaction.
    /// </summary>
    public enum TransactionStatusEnum
    {
        PENDING,
        IN_PROGRESS,
        COMPLETED,
        FAILED
    }

    /// <summary>
    /// Formats a transient document conversion produces.
    /// </summary>
    public enum TransientInitiateConversionFileFormat
    {
        CONVERTED_PDF,
        ORIGINAL
    }

    /// <summary>
    /// A filter value: true, false or either.
    /// </summary>
    public enum TrueFalseEither
    {
        TRUE,
        FALSE,
        EITHER
    }

    /// <summary>
    /// Orders of the notifications list.
    /// </summary>
    public enum UserNotificationOrder
    {
        SENDER_ADDRESS,
        SEND_DATE
    }

    /// <summary>
    /// Orders of the users list.
    /// </summary>
    public enum UsersOrder
    {
        EMAIL,
        NAME
    }

    /// <summary>
    /// Orders of the users report.
    /// </summary>
    public enum UsersReportOrder
    {
        USER_NAME,
        EMAIL
    }

    /// <summary>
    /// Which workspace documents to return.
    /// </summary>
    public enum VdrDocumentFilter
    {
        ALL,
        VALID_ONLY
    }

    /// <summary>
    /// Orders of workspace documents.
    /// </summary>
    public enum VdrDocumentOrder
    {
        DOCUMENT_NAME,
        LAST_UPDATED
    }

    /// <summary>
    /// Watermark positions.
    /// </summary>
    public enum WaterMarkPosition
    {
        TOP,
        BOTTOM,
        DIAGONAL
    }

    /// <summary>
    /// Who may view a sent document (the member is spelled as the server spells it).
    /// </summary>
    public enum WhoCanView
    {
        RECEIPIENTS_ONLY,
        ANYONE
    }

    /// <summary>
    /// Capabilities on a workspace or folder.
    /// </summary>
    public enum WorkspaceCapabilityType
    {
        VIEW
    }

    /// <summary>
    /// DEFAULT is 0, so an unset field reads as DEFAULT, not NO.
    /// </summary>
    public enum YesNoDefault
    {
        DEFAULT,
        NO,
        YES
    }
}
