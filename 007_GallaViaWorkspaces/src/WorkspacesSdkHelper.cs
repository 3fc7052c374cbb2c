namespace GallaVia.Workspaces
{
    /// <summary>
    /// JSON member names shared by several request and response classes; each is the lowerCamelCase
    /// form of its constant's name.
    /// </summary>
    public static class WorkspacesSdkHelper
    {
        public const string ACTIVE_DIRECTORY_GUIDS = "activeDirectoryGuids";

        public const string ACTIVE_USER = "activeUser";

        public const string ALL = "all";

        public const string ANNOTATING_USER_ADDRESS = "annotatingUserAddress";

        public const string ANNOTATION_COLOR = "annotationColor";

        public const string ANNOTATION_FLAGS = "annotationFlags";

        public const string ANNOTATION_RECORD_JSONS = "annotationRecordJsons";

        public const string ANNOTATION_RECTANGLE = "annotationRectangle";

        public const string ANNOTATION_TYPE = "annotationType";

        public const string ANNOTATION_UPDATE_DATE = "annotationUpdateDate";

        public const string APPLY_TO_ALL_SUBITEMS = "applyToAllSubitems";

        public const string AVAILABLE_USERS = "availableUsers";

        public const string AVAILABLE_USER_INFO = "availableUserInfo";

        public const string CAN_COPY = "canCopy";

        public const string CAN_DOWNLOAD_ORIGINAL = "canDownloadOriginal";

        public const string CAN_DOWNLOAD_PROTECTED = "canDownloadProtected";

        public const string CAN_EDIT = "canEdit";

        public const string CAN_PRINT = "canPrint";

        public const string CLIENT_IDS = "clientIds";

        public const string DEFAULT_EXPIRATION_DAYS = "defaultExpirationDays";

        public const string DEVICES = "devices";

        public const string DEVICE_ACTION = "deviceAction";

        public const string DEVICE_ID = "deviceId";

        public const string DEVICE_TYPE = "deviceType";

        public const string DISTRIBUTION_LISTS_ORDER = "distributionListsOrder";

        public const string DOCUMENT_ANNOTATIONS = "documentAnnotations";

        public const string DOCUMENT_ITEM_IDS = "documentItemIds";

        public const string DOCUMENT_PAGE_ANNOTATIONS = "documentPageAnnotations";

        public const string DOCUMENT_PATHS = "documentPaths";

        public const string DOMAIN_ADDRESS = "domainAddress";

        public const string ENTITIES = "entities";

        public const string EXTERNAL_REPOSITORY_NAME = "externalRepositoryName";

        public const string FILTER = "filter";

        public const string FOLDER_GUID = "folderGuid";

        public const string FOLDER_ID = "folderId";

        public const string FOLDER_ITEM_IDS = "folderItemIds";

        public const string FOLDER_PATHS = "folderPaths";

        public const string FORCE_ACTION = "forceAction";

        public const string FULL_NAME = "fullName";

        public const string IDENTITY_PROVIDER_ID = "identityProviderId";

        public const string IS_COMMENT = "isComment";

        public const string IS_PERMANENT = "isPermanent";

        public const string IS_PROGRAMMATIC_ACCESS = "isProgrammaticAccess";

        public const string IS_SPOTLIGHT = "isSpotlight";

        public const string IS_TO_WIPE = "isToWipe";

        public const string IS_WATERMARK = "isWatermark";

        public const string LAST_MODIFICATION_DATE = "lastModificationDate";

        public const string LIST_NAMES = "listNames";

        public const string MULTI_IDENTITY_PROVIDER_NAME = "multiIdentityProviderName";

        public const string ORDER_ASCENDING = "orderAscending";

        public const string ORG_ID = "orgId";

        public const string PAGINATION_INFO = "paginationInfo";

        public const string PATH = "path";

        public const string PERMISSION_TEMPLATE_NAME = "permissionTemplateName";

        public const string RECIPIENT_ADDRESS = "recipientAddress";

        public const string RECORDS = "records";

        public const string REPORT_FILTER = "reportFilter";

        public const string ROOM_GUID = "roomGuid";

        public const string ROOM_ID = "roomId";

        public const string ROOM_ROLE = "roomRole";

        public const string TAG_NAMES = "tagNames";

        public const string TO_ENABLE = "toEnable";

        public const string UPDATE_DATE = "updateDate";

        public const string USERS_ADDRESSES = "usersAddresses";

        public const string USER_ADDRESS = "userAddress";

        public const string USER_ADDRESSES = "userAddresses";

        public const string USER_ANNOTATIONS = "userAnnotations";

        public const string USER_EMAIL = "userEmail";

        public const string USER_NAME = "userName";

        public const string UUIDS = "uuids";

        public const string VERSION = "version";

        public const string VERSION_GUID = "versionGuid";

        public const string WATERMARK_POSITIONS = "watermarkPositions";

        public const string WORKSPACE_GUID = "workspaceGuid";
    }
}
