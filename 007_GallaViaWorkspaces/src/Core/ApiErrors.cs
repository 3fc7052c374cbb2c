/*
 * Builds a fixed catalogue of error descriptors and resolves a code back to its descriptor. Each
 * descriptor pairs a numeric error code with a status number, a message name and an optional
 * aggregated message name. Each one is a single object created during static initialisation and
 * held in a static readonly field. The Values iterator hands out those same objects in declaration
 * order, and FindErrorByCode enumerates Values and returns the entry whose code matches, or null.
 * A constant can be found by number only if Values also yields it, so a new error needs both a
 * field and a yield line.
 */
using System.Collections.Generic;
using System.Linq;

namespace GallaVia.Workspaces.Core
{
    /// <summary>
    /// One error descriptor. The class has no Equals, GetHashCode or operator overrides, so two
    /// descriptors are equal only when they are the same object. FindErrorByCode(100) ==
    /// REQUIRED_FIELD_MISSING is true because the lookup returns the field's own instance. A
    /// separately built new ApiErrors(100, 400, "requiredFieldMissing") holds the same values yet
    /// compares unequal. Code that compares errors should therefore use the shared constants or
    /// compare the code property.
    /// </summary>
    public class ApiErrors
    {
        /// <summary>
        /// Stores the four values exactly as passed, with no checks: a negative or repeated code, a
        /// null message name or any status number are all accepted. Callers that leave out the
        /// fourth argument get an empty aggregated name. Passing null explicitly stores null
        /// instead, which is a different value from that default.
        /// </summary>
        public ApiErrors(int code, int status, string messageName, string aggregatedMessageName = "")
        {
            // The parameters have the same names as the properties, so the this. prefix is what
            // makes each assignment write the property rather than assign the parameter to itself.
            this.code = code;
            this.status = status;
            this.messageName = messageName;
            this.aggregatedMessageName = aggregatedMessageName;
        }

        /// <summary>
        /// Numeric identifier of the error and the only key FindErrorByCode matches on. The codes
        /// yielded by Values are distinct, so a lookup finds at most one entry. The setter is
        /// public and every constant is one shared object, so assigning a new code to a constant
        /// changes what every later lookup matches, for all callers.
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// Status number paired with the error; the class only stores it and never compares it with
        /// the code. The values used, such as 400, 401, 403, 404, 405, 415 and 500, match HTTP
        /// status codes. Entries within one numbered block do not all share a status, so read it
        /// from each entry rather than inferring it from the code range.
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// Message name for a single occurrence of the error. Names are not unique across entries,
        /// so a message name cannot be mapped back to one code; the code is the value to identify
        /// an error by.
        /// </summary>
        public string messageName { get; set; }
        /// <summary>
        /// Second message name, set only by entries built with the four-argument constructor; all
        /// the others hold the empty-string default. In several entries it is the same text as
        /// messageName, for example CANT_UPDATE_DOCUMENT_WITH_OTHER_SEALED,
        /// NO_DOCUMENTS_IN_ZIP_OUTPUT and DOCUMENT_VERSION_CONFLICTED.
        /// </summary>
        public string aggregatedMessageName { get; set; }

        /// <summary>
        /// Block numbered 100 to 132, each number used once. Statuses are 400 except for 403 on 102
        /// and 104, 404 on 119, 401 on 120 and 130, 415 on 121 and 405 on 123. Each field is static
        /// readonly, so the reference cannot be replaced after initialisation, but the properties
        /// of the object it points to still can be changed.
        /// </summary>
        public static readonly ApiErrors REQUIRED_FIELD_MISSING = new ApiErrors(100, 400, "requiredFieldMissing");
        /// <summary>
        /// First entry with an aggregated name; REQUIRED_FIELD_MISSING above has only the empty
        /// default. Whether an error has an aggregated form is decided entry by entry, not by
        /// block, so check the individual constant before relying on that name.
        /// </summary>
        public static readonly ApiErrors INVALID_EMAIL_ADDRESS = new ApiErrors(101, 400, "invalidEmailAddress", "aggregatedInvalidEmailAddress");
        public static readonly ApiErrors PERMISSION_DENIED = new ApiErrors(102, 403, "permissionDenied", "aggregatedPermissionDenied");
        public static readonly ApiErrors INVALID_PARAMETER = new ApiErrors(103, 400, "invalidParameter", "aggregatedInvalidParameter");
        public static readonly ApiErrors ACTION_NOT_ALLOWED = new ApiErrors(104, 403, "actionNotAllowed", "aggregatedActionNotAllowed");
        public static readonly ApiErrors INVALID_ACTION_LOG_RECORD_TYPE = new ApiErrors(105, 400, "invalidActionLogRecordType");
        public static readonly ApiErrors ITEMS_NOT_FOUND = new ApiErrors(106, 400, "itemsNotFound");
        public static readonly ApiErrors MISSING_EMAIL_ADDRESS = new ApiErrors(107, 400, "missingEmailAddress");
        public static readonly ApiErrors EMAIL_NOT_PROPERLY_FORMATTED = new ApiErrors(108, 400, "emailNotProperlyFormatted", "aggregatedEmailNotProperlyFormatted");
        public static readonly ApiErrors SEND_EMAIL_BAD_RECIPIENT = new ApiErrors(109, 400, "sendEmailBadRecipient");
        public static readonly ApiErrors NAME_TOO_LONG = new ApiErrors(110, 400, "nameTooLong", "aggregatedNameTooLong");
        public static readonly ApiErrors DUPLICATE_NAME = new ApiErrors(111, 400, "duplicateName");
        public static readonly ApiErrors PARAMETERS_MUTUALLY_EXCLUSIVE = new ApiErrors(112, 400, "parametersMutuallyExclusive");
        public static readonly ApiErrors UNEXPECTED_ENTITY_TYPE = new ApiErrors(113, 400, "unexpectedEntityType");
        public static readonly ApiErrors SEND_NOTIFICATION_BAD_RECIPIENT = new ApiErrors(114, 400, "sendNotificationBadRecipient");
        public static readonly ApiErrors SEND_SUMMARY_EMAIL_BAD_RECIPIENT = new ApiErrors(115, 400, "sendSummaryEmailBadRecipient");
        public static readonly ApiErrors API_FUNCTION_NOT_FOUND = new ApiErrors(116, 400, "apiNotFound");
        public static readonly ApiErrors LIST_MEMBER_NOT_FOUND = new ApiErrors(117, 400, "listMemberNotFound");
        public static readonly ApiErrors OBJECT_ALREADY_EXIST = new ApiErrors(118, 400, "objectAlreadyExists");
        /// <summary>
        /// The only entry in the catalogue with status 404. Other not-found entries, such as
        /// ITEMS_NOT_FOUND (106) and DOCUMENT_NOT_FOUND (300), carry 400, so an error about a
        /// missing object does not imply a 404 here.
        /// </summary>
        public static readonly ApiErrors RESOURCE_NOT_FOUND = new ApiErrors(119, 404, "resourceNotFound");
        public static readonly ApiErrors SESSION_ID_REQUIRED = new ApiErrors(120, 401, "sessionIdRequired");
        /// <summary>
        /// The 415 here and the 405 on METHOD_NOT_ALLOWED two lines below occur nowhere else in the
        /// catalogue.
        /// </summary>
        public static readonly ApiErrors INVALID_CONTENT_TYPE = new ApiErrors(121, 415, "contentTypeNotValid");
        public static readonly ApiErrors MALFORMED_REQUEST = new ApiErrors(122, 400, "malformedRequest");
        public static readonly ApiErrors METHOD_NOT_ALLOWED = new ApiErrors(123, 405, "methodNotAllowed");
        public static readonly ApiErrors ACTION_NOT_ALLOWED_FOR_USER = new ApiErrors(124, 400, "actionNotAllowedForUser", "aggregatedActionNotAllowedForUsers");
        public static readonly ApiErrors UNEXPECTED_ERROR = new ApiErrors(125, 400, "unexpectedError");
        public static readonly ApiErrors CANNOT_SET_TWO_DEFAULT_IDENTITY_PROVIDERS = new ApiErrors(126, 400, "twoDefaultIdentityProviders");
        public static readonly ApiErrors INVALID_DATE_RANGE = new ApiErrors(127, 400, "invalidDateRange");
        public static readonly ApiErrors USER_IS_NOT_PROVISIONED = new ApiErrors(128, 400, "userIsNotProvisioned");
        public static readonly ApiErrors ORGANIZATION_REQUIRED = new ApiErrors(129, 400, "organizationRequired");
        public static readonly ApiErrors TOKEN_VALIDATION_FAILED = new ApiErrors(130, 401, "tokenValidationFailed");
        public static readonly ApiErrors INVALID_GOOD_BASIC_AUTH_HEADER = new ApiErrors(131, 400, "invalidGoodBasicAuthHeader");
        public static readonly ApiErrors INVALID_PUBLIC_KEY_SUPPLIED = new ApiErrors(132, 400, "invalidPublicKeySupplied");

        /// <summary>
        /// Block numbered 200 to 220 with no entry for 209, so FindErrorByCode(209) returns null.
        /// Statuses vary within the block: 403 for 201 to 204, 401 for 206, 207, 212 and 215 to
        /// 218, and 400 for the rest.
        /// </summary>
        public static readonly ApiErrors DEVICE_NOT_FOUND = new ApiErrors(200, 400, "deviceNotFound");
        public static readonly ApiErrors YOU_ARE_NOT_AUTHENTICATED_ON_DEVICE = new ApiErrors(201, 403, "youAreNotAuthenticatedOnDevice");
        public static readonly ApiErrors USER_NOT_AUTHENTICATED_ON_DEVICE = new ApiErrors(202, 403, "userNotAuthenticatedOnDevice");
        public static readonly ApiErrors AUTHENTICATION_LINK_EXPIRED = new ApiErrors(203, 403, "authenticationLinkExpired");
        public static readonly ApiErrors DEVICE_MISMATCH = new ApiErrors(204, 403, "deviceMismatch");
        public static readonly ApiErrors MISSING_RECIPIENT_LIST = new ApiErrors(205, 400, "missingRecipientList");
        /// <summary>
        /// Has the same message name and status as SESSION_ID_REQUIRED (120), and both are yielded
        /// by Values. The lookup tells them apart only by code: 120 returns SESSION_ID_REQUIRED and
        /// 206 returns this entry.
        /// </summary>
        public static readonly ApiErrors WIPE_USER_FROM_DEVICE = new ApiErrors(206, 401, "sessionIdRequired");
        public static readonly ApiErrors DEVICE_TYPE_NOT_ALLOWED = new ApiErrors(207, 401, "deviceTypeNotAllowedInOrg");
        public static readonly ApiErrors TAG_NAME_TOO_LONG = new ApiErrors(208, 400, "tagNameTooLong");
        public static readonly ApiErrors USER_NAME_TOO_LONG = new ApiErrors(210, 400, "userNameTooLong", "aggregatedUserNameTooLong");
        public static readonly ApiErrors BAD_AUTHENTICATION_LINK_EXPIRED_DATE = new ApiErrors(211, 400, "badAuthenticationLinkExpiredDate");
        public static readonly ApiErrors DEVICE_ID_NOT_AUTHENTICATED = new ApiErrors(212, 401, "deviceIdNotAuthenticated");
        public static readonly ApiErrors EMPTY_EMAIL_ADDRESS = new ApiErrors(213, 400, "emptyEmailAddress", "aggregatedEmptyEmailAddress");
        public static readonly ApiErrors AUTHENTICATION_LINK_INVALID = new ApiErrors(214, 400, "authenticationLinkInvalid");
        public static readonly ApiErrors DEVICE_IS_DISABLED_IN_ORG = new ApiErrors(215, 401, "deviceIsDisabledInOrg");
        public static readonly ApiErrors USER_DEVICE_PIN_CODE_INVALID = new ApiErrors(216, 401, "userDevicePinCodeInvalid");
        public static readonly ApiErrors USER_DEVICE_PIN_CODE_EXPIRED = new ApiErrors(217, 401, "userDevicePinExpired");
        public static readonly ApiErrors EMAIL_LIMIT_EXCEEDED = new ApiErrors(218, 401, "emailLimitExceeded");
        public static readonly ApiErrors UNEXPECTED_IO_EXCEPTION = new ApiErrors(219, 400, "unexpectedIOException");
        public static readonly ApiErrors ACCESS_IS_LIMITED_TO_CERTAIN_DEVICES = new ApiErrors(220, 400, "accessLimitedToCertainDevices");

        /// <summary>
        /// Block numbered 270 to 293 with no gaps. Statuses split between 403, for 270 to 278, 280
        /// and 289, and 400 for 279, 281 to 288 and 290 to 293.
        /// </summary>
        public static readonly ApiErrors CANT_GIVE_PERMISSION = new ApiErrors(270, 403, "cantGivePermission");
        public static readonly ApiErrors NO_PERMISSION_FOR_RECIPIENT = new ApiErrors(271, 403, "noPermissionsForRecipient");
        public static readonly ApiErrors PERMISSION_REVOKED = new ApiErrors(272, 403, "permissionsRevoked", "aggregatedPermissionsRevoked");
        public static readonly ApiErrors PERMISSION_EXPIRED = new ApiErrors(273, 403, "permissionsExpired", "aggregatedPermissionsExpired");
        public static readonly ApiErrors NO_DOWNLOAD_PERMISSION = new ApiErrors(274, 403, "noDownloadPermission", "aggregatedNoDownloadPermission");
        public static readonly ApiErrors NO_PERMISSION_CREATE_USER = new ApiErrors(275, 403, "noPermissionsCreateUser");
        public static readonly ApiErrors NO_PASSWORD = new ApiErrors(276, 403, "noPassword");
        public static readonly ApiErrors USER_DOESNT_HAVE_PERMISSION_FIELD = new ApiErrors(277, 403, "userDoesntHavePermissionField");
        public static readonly ApiErrors ENTITIES_NOT_IN_ROOM = new ApiErrors(278, 403, "entityNotInRoom");
        public static readonly ApiErrors USER_NOT_IN_ROOM = new ApiErrors(279, 400, "userNotInRoom", "aggregatedUsersNotInRoom");
        public static readonly ApiErrors GROUP_NOT_FOUND = new ApiErrors(280, 403, "groupNotFound");
        public static readonly ApiErrors NO_RECIPIENT_LIST_TO_REVOKE = new ApiErrors(281, 400, "noRecipientListToRevoke");
        public static readonly ApiErrors NO_RECIPIENT_TO_REVOKE_FOUND = new ApiErrors(282, 400, "noRecipientToRevokeFound");
        public static readonly ApiErrors CANT_SET_DOWNLOAD_ORIGINAL_PERMISSION = new ApiErrors(283, 400, "cantSetDownloadOriginalPermInOrg");
        public static readonly ApiErrors CANNOT_REVOKE_PERMISSIONS_FROM_ROOM_ADMIN = new ApiErrors(284, 400, "cannotRevokePermissionsFromRoomAdmin", "aggregatedCannotRevokePermissionsFromRoomAdmins");
        public static readonly ApiErrors CANT_SET_DOWNLOAD_PROTECTED_PERMISSION = new ApiErrors(285, 400, "cantSetDownloadProtectedPermInOrg");
        public static readonly ApiErrors ENTITY_ALREADY_IN_FOLDER = new ApiErrors(286, 400, "entityAlreayInFolder");
        public static readonly ApiErrors CANT_MAKE_ROOT_FOLDER_INHERIT = new ApiErrors(287, 400, "rootFolderCantInherit");
        public static readonly ApiErrors PERMISSION_REQUEST_NOT_FOUND = new ApiErrors(288, 400, "permissionRequestNotFound", "aggregatedPermissionRequestNotFound");
        public static readonly ApiErrors ENTITIES_NOT_IN_FOLDER = new ApiErrors(289, 403, "entitiesNotInFolder");
        public static readonly ApiErrors CANNOT_CHANGE_ROOM_ADMIN_PERMISSIONS = new ApiErrors(290, 400, "cantModifyAdminPermissions", "aggregatedCantModifyAdminPermissions");
        public static readonly ApiErrors USER_DOES_NOT_HAVE_MANAGE_EXTERNAL_DATA_CAPABILITIES = new ApiErrors(291, 400, "userDoesNotHaveManageExternalDataCapabilities");
        public static readonly ApiErrors FOLDERS_AND_DOCUMENTS_NOT_IN_THE_SAME_FOLDER = new ApiErrors(292, 400, "foldersAndDocumentsNotInTheSameFolder", "aggregatedFoldersAndDocumentsNotInTheSameFolder");
        public static readonly ApiErrors CANNOT_SET_ADMIN_ROLE_IN_FOLDER = new ApiErrors(293, 400, "cannotSetAdminRoleInFolder");

        /// <summary>
        /// Block numbered 300 to 349, followed at its end by the five-digit codes 13350 to 13355.
        /// Status is 400 except 403 for 327 and 342 and 500 for 337 and 344.
        /// </summary>
        public static readonly ApiErrors DOCUMENT_NOT_FOUND = new ApiErrors(300, 400, "documentNotFound", "aggregatedDocumentNotFound");
        public static readonly ApiErrors DOCUMENT_FORMAT_ERROR = new ApiErrors(301, 400, "documentFormatError");
        public static readonly ApiErrors DOCUMENT_SUBMIT_FAILED = new ApiErrors(302, 400, "submitFailed");
        public static readonly ApiErrors DOCUMENT_ALREADY_UPLOADED = new ApiErrors(303, 400, "documentAlreadyUploaded");
        public static readonly ApiErrors DOCUMENT_ALREADY_SUBMITED = new ApiErrors(304, 400, "documentAlreadySubmitted");
        public static readonly ApiErrors DOCUMENT_ALREADY_SEALED = new ApiErrors(305, 400, "alreadySealed");
        public static readonly ApiErrors DOCUMENT_UPLOAD_FAILED = new ApiErrors(306, 400, "uploadFailed");
        public static readonly ApiErrors MISSING_GUID_LIST = new ApiErrors(307, 400, "missingGuidList");
        public static readonly ApiErrors DOCUMENT_NAME_ALREADY_EXISTS = new ApiErrors(308, 400, "documentWithGivenNameAlreadyExists", "aggregatedDocumentWithGivenNameAlreadyExists");
        public static readonly ApiErrors DOCUMENT_NOT_IN_A_ROOM = new ApiErrors(309, 400, "documentNotInARoom", "aggregatedDocumentNotInARoom");
        public static readonly ApiErrors DOCUMENT_NOT_IN_A_CORRECT_ROOM = new ApiErrors(310, 400, "documentNotInACorrectRoom", "aggregatedDocumentNotInACorrectRoom");
        public static readonly ApiErrors DOCUMENT_NOT_IN_FOLDER = new ApiErrors(311, 400, "documentNotInFolder");
        public static readonly ApiErrors NO_DOCUMENTS_SPECIFIED_SDS = new ApiErrors(312, 400, "noDocumentsSpecified");
        public static readonly ApiErrors DOCUMENT_IS_IN_A_ROOM = new ApiErrors(313, 400, "documentIsInARoom", "aggregatedDocumentIsInARoom");
        public static readonly ApiErrors NO_ELIGBLE_DOCUMENT_FOUND = new ApiErrors(314, 400, "noEligibleDocumentsFound", "aggregatedNoEligibleDocumentFound");
        public static readonly ApiErrors OPERATION_CANT_BE_DONE_FOR_DOCUMENT = new ApiErrors(315, 400, "operationCantBeDoneForDocument", "aggregatedOperationCantBeDoneForDocuments");
        public static readonly ApiErrors SEALED_DOCUMENT_NOT_EXIST = new ApiErrors(316, 400, "sealedDocumentNotExist", "aggregatedSealedDocumentNotExist");
        public static readonly ApiErrors CANT_UPDATE_DOCUMENT_WITH_OTHER_SEALED = new ApiErrors(317, 400, "cantUpdateDocumentWithSealed", "cantUpdateDocumentWithSealed");
        public static readonly ApiErrors DOCUMENT_CANNOT_BE_RESTORED = new ApiErrors(318, 400, "documentCannotBeRestored", "aggregatedDocumentCannotBeRestored");
        public static readonly ApiErrors DOCUMENT_HAS_BEEN_PERMANENTLY_DELETED = new ApiErrors(319, 400, "documentWasPermanentlyDeleted", "aggregatedDocumentWasPermanentlyDeleted");
        public static readonly ApiErrors DOCUMENT_ALREADY_DELETED = new ApiErrors(320, 400, "documentWasAlreadyDeleted");
        public static readonly ApiErrors CANT_SEND_NOT_SUPPORTED_DOCUMENT = new ApiErrors(321, 400, "policyBansNonSupportedDocTypes");
        public static readonly ApiErrors SEALED_WITH_NOT_EXISTING_KEY = new ApiErrors(322, 400, "sealedWithNotExistingKey");
        public static readonly ApiErrors DOCUMENT_ALREADY_EXISTS_UNSEALED = new ApiErrors(323, 400, "documentAlreadyExistUnsealed");
        public static readonly ApiErrors CHUNK_NOT_FOUND = new ApiErrors(324, 400, "chunkNotFound");
        public static readonly ApiErrors CHUNKS_ARE_INCONSISTENT = new ApiErrors(325, 400, "chunksInconsistent");
        /// <summary>
        /// Code 327 follows 325 directly. No entry holds 326, so FindErrorByCode(326) returns null.
        /// </summary>
        public static readonly ApiErrors DOCUMENT_NOT_READY = new ApiErrors(327, 403, "documentNotReady");
        public static readonly ApiErrors DOCUMENT_IS_EMPTY = new ApiErrors(328, 400, "documentIsEmpty");
        public static readonly ApiErrors INVALID_DOCUMENT_SHARING = new ApiErrors(329, 400, "invalidDocumentSharing", "aggregatedInvalidDocumentSharing");
        public static readonly ApiErrors NO_DOCUMENTS_IN_ZIP_OUTPUT = new ApiErrors(330, 400, "noDocumentsInZipOutput", "noDocumentsInZipOutput");
        public static readonly ApiErrors DOCUMENTS_NOT_FOUND = new ApiErrors(331, 400, "documentsNotFound");
        public static readonly ApiErrors DOCUMENT_CONTENT_DOES_NOT_EXIST = new ApiErrors(332, 400, "documentContentDoesNotExist");
        public static readonly ApiErrors RECIPIENTS_DOMAIN_WITH_NON_USER_RECIPIENT = new ApiErrors(333, 400, "recipientsDomainWithNonUserRecipient");
        public static readonly ApiErrors DOCUMENT_FILE_NAME_MISSING = new ApiErrors(334, 400, "documentFileNameMissing");
        public static readonly ApiErrors DOCUMENT_VERSION_CONFLICTED = new ApiErrors(335, 400, "documentVersionConflicted", "documentVersionConflicted");
        public static readonly ApiErrors DOCUMENT_WAS_NOT_CONVERTED = new ApiErrors(336, 400, "documentWasNotConverted", "aggregatedDocumentWasNotConverted");
        /// <summary>
        /// One of the entries with status 500. The others are CANNOT_GENERATE_LICENSE (344),
        /// RMS_ENROLLMENT_FAILED (443), CHANGE_PASSWORD_FAILED (751) and DOCU_SIGN_CALL_FAILED
        /// (17000).
        /// </summary>
        public static readonly ApiErrors DOCUMENT_VIEWER_DATA_SIGN_ERROR = new ApiErrors(337, 500, "documentViewerDataSignError", "documentViewerDataSignError");
        public static readonly ApiErrors DOCUMENT_NAME_EXISTS_IN_RECYCLE = new ApiErrors(338, 400, "documentNameExistsInRecycleBin");
        public static readonly ApiErrors DOCUMENT_CONVERSION_ERROR = new ApiErrors(339, 400, "documentConversionError", "aggregatedDocumentConversionError");
        public static readonly ApiErrors DOCUMENT_CANNOT_BE_PROTECTED_BY_POLICY = new ApiErrors(340, 400, "documentCannotBeProtectedByPolicy", "aggregatedDocumentCannotBeProtectedByPolicy");
        public static readonly ApiErrors INVALID_ENCRYPTED_DOCUMENT_INFO = new ApiErrors(341, 400, "invalidEncryptedDocumentInfo");
        public static readonly ApiErrors INVALID_VIEWER_DOCUMENT_KEY = new ApiErrors(342, 403, "invalidViewerDocumentKey");
        public static readonly ApiErrors DOCUMENT_STILL_UPLOADING = new ApiErrors(343, 400, "documentStillUploading");
        public static readonly ApiErrors CANNOT_GENERATE_LICENSE = new ApiErrors(344, 500, "licenseError");
        public static readonly ApiErrors DOCUMENT_TYPE_IS_NOT_SUPPORTED_FOR_THIS_OPERATION = new ApiErrors(345, 400, "documentTypeIsNotSupportedForThisOperation");
        public static readonly ApiErrors CANNOT_CHANGE_OWNER_PERMISSIONS_TO_DOCUMENT = new ApiErrors(346, 400, "cannotChangeOwnerPermissionsToDocument");
        public static readonly ApiErrors FILE_SIZE_IS_LARGER_THAN_SYNC_POLICY = new ApiErrors(347, 400, "fileSizeIsLargerThanSyncPolicy");
        public static readonly ApiErrors DOCUMENT_EXTENSION_IN_BLACK_LIST_SYNC_POLICY = new ApiErrors(348, 400, "documentExtensionInBlackListSyncPolicy");
        public static readonly ApiErrors DOCUMENT_EXTENSION_IS_NOT_IN_WHITE_LIST_SYNC_POLICY = new ApiErrors(349, 400, "documentExtensionIsNotInWhiteListSyncPolicy");
        /// <summary>
        /// These six entries sit among the 300-range constants but have five-digit codes, and
        /// lookup matches the exact number regardless of position. FindErrorByCode(13350) returns
        /// DOCUMENT_IS_LOCKED. FindErrorByCode(350) returns USER_NOT_ROOM_ADMIN from the next
        /// block.
        /// </summary>
        public static readonly ApiErrors DOCUMENT_IS_LOCKED = new ApiErrors(13350, 400, "documentIsLocked");
        public static readonly ApiErrors DOCUMENT_IS_NOT_LOCKED = new ApiErrors(13351, 400, "documentIsNotLocked");
        public static readonly ApiErrors DOCUMENT_IS_LOCKED_BY_ANOTHER_USER = new ApiErrors(13352, 400, "documentIsLockedByAnotherUser");
        public static readonly ApiErrors CANNOT_CREATE_NEW_DOCUMENT = new ApiErrors(13353, 400, "cannotCreateNewDocument");
        public static readonly ApiErrors CANNOT_DOWNLOAD_NEW_DOCUMENT = new ApiErrors(13354, 400, "cannotDownloadNewDocument");
        public static readonly ApiErrors DOCUMENT_SIZE_TOO_LARGE = new ApiErrors(13355, 400, "documentSizeTooLarge");

        /// <summary>
        /// Block numbered 350 to 399, plus 13361 after 361. Statuses are 403 for 352, 353, 358,
        /// 360, 365, 369 and 380, and 400 for most others.
        /// </summary>
        public static readonly ApiErrors USER_NOT_ROOM_ADMIN = new ApiErrors(350, 350, "userNotRoomAdmin", "aggregatedUserNotRoomAdmin");
        public static readonly ApiErrors ROOM_NOT_FOUND = new ApiErrors(351, 400, "roomNotFound", "aggregatedRoomNotFound");
        public static readonly ApiErrors USER_NOT_OWNER = new ApiErrors(352, 403, "userNotOwner", "aggregatedUserNotOwner");
        public static readonly ApiErrors USER_NOT_ROOM_ADMIN_OR_OWNER = new ApiErrors(353, 403, "userNotRoomAdminOrOwner");
        public static readonly ApiErrors FOLDER_NOT_FOUND = new ApiErrors(354, 400, "folderNotFound", "aggregatedFolderNotFound");
        public static readonly ApiErrors BAD_FOLDER_NAME = new ApiErrors(355, 400, "badFolderName");
        public static readonly ApiErrors TAG_NOT_FOUND = new ApiErrors(356, 400, "tagNotFound");
        public static readonly ApiErrors USER_NOT_ROOM_UPLOADER = new ApiErrors(358, 403, "userNotRoomUploader", "aggregatedUserNotRoomUploader");
        public static readonly ApiErrors CANT_ADD_ENTITY_TO_ROOM = new ApiErrors(359, 400, "cantAddEntityToRoom");
        public static readonly ApiErrors FORBIDDEN_ENTITY_TYPE_IN_VDR = new ApiErrors(360, 403, "entityNotAllowedInVdr");
        public static readonly ApiErrors ENTITY_ALREADY_IN_ROOM = new ApiErrors(361, 400, "entityAlreadyInRoom");
        /// <summary>
        /// Declared next to ENTITY_ALREADY_IN_ROOM (361), but the two codes are separate.
        /// FindErrorByCode(361) returns ENTITY_ALREADY_IN_ROOM, and only 13361 returns this entry.
        /// </summary>
        public static readonly ApiErrors ENTITY_ALREADY_MANAGER_IN_ROOM = new ApiErrors(13361, 400, "entityAlreadyManagerInRoom");
        public static readonly ApiErrors DOCUMENTS_OR_FOLDERS_REQUIRED = new ApiErrors(362, 400, "documentsOrFoldersRequired");
        public static readonly ApiErrors GROUP_NAME_ALREADY_EXIST = new ApiErrors(363, 400, "groupNameAlreadyExists");
        public static readonly ApiErrors ROOM_NAME_ALREADY_EXIST = new ApiErrors(364, 400, "roomNameAlreadyExists");
        public static readonly ApiErrors ROOM_CREATOR_NOT_SUPER_ADMIN = new ApiErrors(365, 403, "roomCreatorNotSuperAdmin");
        public static readonly ApiErrors FOLDER_NAME_ALREADY_EXISTS_IN_ROOM = new ApiErrors(366, 400, "folderNameAlreadyExistsInRoom", "aggregatedFolderNameAlreadyExistsInRoom");
        public static readonly ApiErrors NO_PERMISSIONS_FOR_EMPTY_FOLDER = new ApiErrors(367, 400, "noPermissionsForEmptyFolder", "aggregatedNoPermissionsForEmptyFolder");
        public static readonly ApiErrors DISTRIBUTION_LIST_NAME_ALREADY_EXIST = new ApiErrors(368, 400, "distributionListNameAlreadyExists");
        public static readonly ApiErrors FORBIDDEN_ENTITY_TYPE_IN_VDR_GROUP = new ApiErrors(369, 403, "entityNotAllowedInVdrGroup");
        public static readonly ApiErrors GROUPS_CANNOT_BE_ADMINS_IN_VDR = new ApiErrors(370, 400, "groupsCannotBeAdminsInVDR");
        public static readonly ApiErrors NO_DOWNLOADING_EMPTY_FOLDER = new ApiErrors(371, 400, "noDownloadingEmptyFolder", "aggregatedNoDownloadingEmptyFolder");
        public static readonly ApiErrors ENTITY_MUST_BE_VISITOR_IN_VDR = new ApiErrors(372, 400, "entityMustBeVisitorInVdr");
        public static readonly ApiErrors CANT_DELETE_ROOM_ROOT_FOLDER = new ApiErrors(373, 400, "cantDeleteRoomRootFolder", "cantDeleteRoomRootFolder");
        public static readonly ApiErrors CANT_REMOVE_LAST_ADMIN = new ApiErrors(374, 400, "cantDeleteLastAdmin");
        public static readonly ApiErrors USER_NOT_FOUND_IN_ROOM = new ApiErrors(375, 400, "userNotFoundInRoom", "aggregatedUserNotFoundInRoom");
        public static readonly ApiErrors NO_DOCUMENTS_SPECIFIED_VDR = new ApiErrors(376, 400, "noDocumentsSpecifiedVdr");
        public static readonly ApiErrors NO_VALID_DOCUMENTS_SPECIFIED_VDR = new ApiErrors(377, 400, "noValidDocumentsSpecified");
        public static readonly ApiErrors CANT_RENAME_ROOM_ROOT_FOLDER = new ApiErrors(378, 400, "cantRenameRoomRootFolder");
        public static readonly ApiErrors ONLY_VISITORS_CAN_BE_ADDED_TO_SYNC = new ApiErrors(379, 400, "OnlyVisitorsCanBeAddedToSync");
        public static readonly ApiErrors USER_NEITHER_ROOM_ADMIN_NOR_OWNER_OF_DOCUMENT = new ApiErrors(380, 403, "userNeitherRoomAdminNorOwnerOfDocument", "aggregatedUserNeitherRoomAdminNorOwnerOfDocument");
        public static readonly ApiErrors NO_RECIPIENTS_FOR_INVITE = new ApiErrors(381, 400, "noRecipientsForInvite", "aggregatedNoRecipientsForInvite");
        public static readonly ApiErrors ROOM_NAME_ALREADY_EXIST_IN_RECYCLE_BIN = new ApiErrors(382, 400, "roomNameAlreadyExistsInRecycleBin");
        public static readonly ApiErrors FOLDERS_NOT_FOUND = new ApiErrors(383, 400, "foldersNotFound");
        public static readonly ApiErrors FOLDER_NOT_IN_CORRECT_ROOM = new ApiErrors(384, 400, "folderNotInCorrectRoom");
        public static readonly ApiErrors USER_NOT_ROOM_OWNER_FOR_UPDATING_PERSONAL = new ApiErrors(385, 400, "userNotRoomOwnerForUpdatingPersonal");
        public static readonly ApiErrors USER_MUST_BE_ADMIN_IN_PERSONAL_ROOM = new ApiErrors(386, 400, "userMustBeAdminInPersonalRoom");
        public static readonly ApiErrors CANNOT_REMOVE_ADMIN_OF_PERSONAL_ROOM = new ApiErrors(387, 400, "cannotRemoveAdminOfPersonalRoom");
        /// <summary>
        /// Code 390 follows 387; no entry holds 388 or 389, and further down 393 is also skipped
        /// between 392 and 394. Lookups of those numbers return null.
        /// </summary>
        public static readonly ApiErrors ROOM_NOT_SPECIFIED_EXTERNAL_REPOSITORY = new ApiErrors(390, 400, "roomNotSpecifiedExternalRepository");
        public static readonly ApiErrors USER_MUST_BE_ADMIN_DELETE_PERSONAL_ROOM = new ApiErrors(391, 400, "userMustBeAdminDeletePersonalRoom");
        public static readonly ApiErrors DESTINATION_FOLDER_IS_A_SUB_FOLDER_OF_THE_SOURCE_FOLDER = new ApiErrors(392, 400, "destinationFolderIsSubFolderOfTheSourceFolder", "destinationFolderIsSubFolderOfTheSourceFolder");
        public static readonly ApiErrors NO_TAGS_SPECIFIED = new ApiErrors(394, 400, "noTagsSpecified");
        public static readonly ApiErrors CANNOT_SHARE_MYDOX_ROOM = new ApiErrors(395, 400, "cannotShareMyDoxRoom");
        public static readonly ApiErrors CANNOT_EDIT_EXTERNAL_ROOM = new ApiErrors(396, 400, "cannotEditExternalRoom");
        public static readonly ApiErrors USER_MUST_BE_ADMIN_RENAME_PERSONAL_ROOM = new ApiErrors(397, 400, "userMustBeAdminRenamePersonalRoom");
        public static readonly ApiErrors ROOM_EXCEEDING_DOCUMENTS_NUMBER = new ApiErrors(398, 400, "roomExceedingDocumentsNumber");
        public static readonly ApiErrors PERSONAL_ROOM_ALREADY_EXIST = new ApiErrors(399, 400, "personalRoomAlreadyExists");

        /// <summary>
        /// Block numbered 400 to 446, then 450 to 460 and 470. These codes fall in the same numeric
        /// range as HTTP statuses, but the class never relates code and status: LOGIN_FAILED has
        /// code 400 and status 403. Statuses here are 400 except 403 for 400 and 401, 401 for 419
        /// and 500 for 443.
        /// </summary>
        public static readonly ApiErrors LOGIN_FAILED = new ApiErrors(400, 403, "loginFailed");
        public static readonly ApiErrors LOGOUT_FAILED = new ApiErrors(401, 403, "loginFailed");
        public static readonly ApiErrors USER_ALREADY_EXIST = new ApiErrors(402, 400, "userAlreadyExists");
        public static readonly ApiErrors USER_DOES_NOT_BELONG_TO_ANY_ORGANIZATION = new ApiErrors(403, 400, "userDoesNotBelongToAnyOrganization");
        public static readonly ApiErrors USER_NOT_CAPABLE_IN_ORGANIZATION = new ApiErrors(404, 400, "userNotCapableInOrganization", "aggregatedUserNotCapableInOrganization");
        public static readonly ApiErrors USER_NOT_EXIST = new ApiErrors(405, 400, "userNotExists", "aggregatedUserNotExists");
        public static readonly ApiErrors ALIAS_ALREADY_ASSIGNED = new ApiErrors(406, 400, "aliasAlreayAssigned", "aggregatedAliasAlreayAssigned");
        public static readonly ApiErrors ALIAS_NOT_ASSIGNED = new ApiErrors(407, 400, "aliasNotAssigned", "aggregatedAliasNotAssigned");
        public static readonly ApiErrors CANT_DELETE_MAIN_EMAIL_AS_ALIAS = new ApiErrors(408, 400, "cantRemoveMailEmailFromAlias", "aggregatedCantRemoveMailEmailFromAlias");
        public static readonly ApiErrors DUPLICATE_ALIAS_SPECIFIED = new ApiErrors(409, 400, "duplicateAliasSpecified", "aggregatedDuplicateAliasSpecified");
        public static readonly ApiErrors TAG_VALUE_ALREADY_EXISTS = new ApiErrors(410, 400, "tagValueAlreadyExists");
        public static readonly ApiErrors DISTRIBUTION_LIST_NAME_IS_NOT_VALID = new ApiErrors(411, 400, "distributionListNameIsNotValid", "aggregatedDistributionListNameIsNotValid");
        public static readonly ApiErrors TARGET_USER_IN_REMOVED_LIST = new ApiErrors(412, 400, "targetUserInList");
        public static readonly ApiErrors ROOM_WAS_NOT_DELETED = new ApiErrors(413, 400, "roomWasNotDeleted");
        public static readonly ApiErrors CANNOT_USE_ALIAS_FOR_ACTION = new ApiErrors(414, 400, "mustUseMainEmail");
        public static readonly ApiErrors CURRENT_USER_IN_REMOVED_LIST = new ApiErrors(415, 400, "currentUserInRemovedList");
        public static readonly ApiErrors INVALID_TAG_VALUE_FOR_TYPE = new ApiErrors(416, 400, "invalidTagValueForType", "aggregatedInvalidTagValuesForTypes");
        public static readonly ApiErrors DOMAIN_NOT_FOUND = new ApiErrors(417, 400, "domainNotFound");
        public static readonly ApiErrors MAX_NUM_OF_DOCS_EXCEEDED_FOR_TAG = new ApiErrors(418, 400, "maxNumOfDocExceededForTag");
        public static readonly ApiErrors USER_DENIED_IN_ORGANIZATION = new ApiErrors(419, 401, "userDeniedInOrganization");
        public static readonly ApiErrors USER_NOT_IN_ORGANIZATION = new ApiErrors(420, 400, "userNotinOrganization", "aggregatedUsersNotinOrganization");
        public static readonly ApiErrors USER_ALREADY_IN_ORGANIZATION = new ApiErrors(421, 400, "userAlreadyinOrganization", "aggregatedUsersAlreadyinOrganization");
        public static readonly ApiErrors USER_ALREADY_HAS_ROLE = new ApiErrors(422, 400, "userAlreadyHasThisRole", "aggregatedUserAlreadyHasThisRole");
        public static readonly ApiErrors USER_DOESNT_HAVE_ROLE = new ApiErrors(423, 400, "userDoesntHaveThisRole", "aggregatedUserDoesntHaveThisRole");
        public static readonly ApiErrors NOT_ASSIGNABLE_ROLE = new ApiErrors(424, 400, "notAssignableRole", "aggregatedNotAssignableRole");
        public static readonly ApiErrors NOT_REMOVABLE_ROLE = new ApiErrors(425, 400, "notRemovableRole", "aggregatedNotRemovableRole");
        public static readonly ApiErrors WATERMARK_IN_LOCATION_ALREADY_EXISTS = new ApiErrors(426, 400, "watermarkInLocationAlreadyExists");
        public static readonly ApiErrors WATERMARK_HAS_NO_LINES = new ApiErrors(427, 400, "watermarkHasNoLines");
        public static readonly ApiErrors PERMITTED_ENTITY_CANT_BE_SENDER_IN_TWO_ORGS = new ApiErrors(428, 400, "cantSendTwoOrgs");
        public static readonly ApiErrors PERMITTED_ENTITY_NOT_IN_ORGANIZATION = new ApiErrors(429, 400, "permittedEntityNotinOrganization", "aggregatedPermittedEntitiesNotinOrganization");
        public static readonly ApiErrors CANT_REMOVE_LAST_ADMIN_IN_ORGANIZATION = new ApiErrors(430, 400, "cantRemoveLastAdminInOrganization");
        public static readonly ApiErrors CANNOT_ASSIGN_MANAGEMENT_ROLES_TO_DOMAINS = new ApiErrors(431, 400, "cannotAssignManagementRolesToDomains", "aggregatedCannotAssignManagementRolesToDomains");
        public static readonly ApiErrors CANNOT_REMOVE_PERMITTED_ENTITY_DERIVED_ROLE = new ApiErrors(432, 400, "cannotRemoveUserDerivedRole", "aggregatedCannotRemoveUserDerivedRole");
        /// <summary>
        /// Its aggregated name is the one NOT_REMOVABLE_ROLE (425) uses, and CANNOT_ADD_ADMIN_ROLE
        /// on the next line uses NOT_ASSIGNABLE_ROLE's (424). Each pair shares one aggregated text
        /// while keeping separate codes and single-error names.
        /// </summary>
        public static readonly ApiErrors CANNOT_REMOVE_ADMIN_ROLE = new ApiErrors(433, 400, "cannotRemoveAdminRole", "aggregatedNotRemovableRole");
        public static readonly ApiErrors CANNOT_ADD_ADMIN_ROLE = new ApiErrors(434, 400, "cannotAddAdminRole", "aggregatedNotAssignableRole");
        public static readonly ApiErrors DOMAIN_ALREADY_EXISTS = new ApiErrors(435, 400, "domainAlreadyExists");
        public static readonly ApiErrors PERMITTED_ENTITY_CANNOT_BE_ADMIN_IN_TWO_ORGS = new ApiErrors(436, 400, "cantSendTwoOrgs");
        public static readonly ApiErrors NON_CONSISTENT_ORG_POLICY = new ApiErrors(437, 400, "nonConsistentOrgPolicy");
        public static readonly ApiErrors ROLES_NOT_ASSIGNABLE_IN_ORG = new ApiErrors(438, 400, "rolesNotAssignableInOrg");
        public static readonly ApiErrors ORGANIZATION_LICENSE_EXPIRED = new ApiErrors(439, 400, "organizationLicenseExpired");
        public static readonly ApiErrors CANT_SET_TO_DEFAULT_SUBDOMAIN = new ApiErrors(440, 400, "cantSetToDefaultSubdomain");
        public static readonly ApiErrors CUSTOMIZATION_TOO_LONG = new ApiErrors(441, 400, "customizationTooLong");
        public static readonly ApiErrors SUBDOMAIN_ALREADY_IN_USE = new ApiErrors(442, 400, "subdomainAlreadyInUse");
        public static readonly ApiErrors RMS_ENROLLMENT_FAILED = new ApiErrors(443, 500, "rmsEnrollmentFailed");
        public static readonly ApiErrors DALMEDEX_PERSONAL_ORGANIZATION_ALREADY_EXISTS = new ApiErrors(444, 400, "personalOrgAlreadyExists");
        public static readonly ApiErrors USER_CANNOT_BLACKLIST_HIMSELF = new ApiErrors(445, 400, "userCannotBlacklistHimself");
        public static readonly ApiErrors USER_EXIST_WITH_OTHER_EMAIL = new ApiErrors(446, 400, "userExistsInOrgWithAnotherMail");
        /// <summary>
        /// Code 450 follows 446; no entry holds 447 to 449.
        /// </summary>
        public static readonly ApiErrors DISTRIBUTION_LIST_NOT_FOUND = new ApiErrors(450, 400, "distributionListNotFound", "aggregatedDistributionListNotFound");
        public static readonly ApiErrors NO_SUCH_ORGANIZATION = new ApiErrors(451, 400, "noSuchOrganization");
        public static readonly ApiErrors ORGANIZATION_MUST_HAVE_SUBDOMAIN = new ApiErrors(452, 400, "organizationMustHaveSubdomain");
        public static readonly ApiErrors CANT_STORE_LOGO = new ApiErrors(453, 400, "cantStoreLogo");
        public static readonly ApiErrors ROOM_GROUP_CANT_BE_MEMBER_OF_GROUP = new ApiErrors(454, 400, "roomGroupCantBeMemberOfGroup");
        public static readonly ApiErrors NO_LOOPS_ALLOWED_IN_DISTRIBUTIONLIST = new ApiErrors(455, 400, "noLoopsAllowedInDistributionList");
        public static readonly ApiErrors LOGO_CONTENT_MISSING = new ApiErrors(456, 400, "logoContentMissing");
        public static readonly ApiErrors LOGO_BAD_CONTENT = new ApiErrors(457, 400, "logoBadContent");
        public static readonly ApiErrors ONLY_USERS_CAN_MANAGE_GROUPS = new ApiErrors(458, 400, "onlyUsersCanManageGroups");
        public static readonly ApiErrors CANT_SET_MANAGER_TO_ADMIN_GROUP = new ApiErrors(459, 400, "cantSetManagerToAdminGroup");
        public static readonly ApiErrors INVALID_WORKSPACE_TYPE = new ApiErrors(460, 400, "invalidWorkspaceType");
        /// <summary>
        /// Code 470 follows 460; no entry holds 461 to 469, so the next used number after this one
        /// is 500.
        /// </summary>
        public static readonly ApiErrors MARK_OPERATION_NOT_EXIST = new ApiErrors(470, 400, "MarkOpertionNotExist");
        
        /// <summary>
        /// Block numbered 500 to 507, contiguous, all with status 400. The 500 here is an error
        /// code, not a status: FindErrorByCode(500) returns FILTER_SCOPE_NOT_APPLICABLE, whose
        /// status is 400.
        /// </summary>
        public static readonly ApiErrors FILTER_SCOPE_NOT_APPLICABLE = new ApiErrors(500, 400, "filterScopeNotApplicable");
        public static readonly ApiErrors SEARCH_INVALID = new ApiErrors(501, 400, "searchInvalid");
        public static readonly ApiErrors TAG_NAME_NOT_FOUND = new ApiErrors(502, 400, "tagNameNotFound");
        public static readonly ApiErrors MORE_THAN_ONE_ROOM_FOR_FOLDER_SEARCH = new ApiErrors(503, 400, "moreThanOneRoomForFolderSearch");
        public static readonly ApiErrors NO_ROOM_FOR_FOLDER_SEARCH = new ApiErrors(504, 400, "noRoomForFolderSearch");
        public static readonly ApiErrors CANNOT_SEARCH_IN_INTERNAL_AND_EXTERNAL_ROOMS = new ApiErrors(505, 400, "cannotSearchInInternalAndExternalRooms");
        public static readonly ApiErrors SEARCH_SERVER_ERROR = new ApiErrors(506, 400, "searchServerError");
        public static readonly ApiErrors DOCUMENT_TOO_LARGE_FOR_INDEX = new ApiErrors(507, 400, "documentTooLargeForIndex");


        /// <summary>
        /// Codes 600 to 602, all status 400. Two of the three carry an aggregated name;
        /// PRILI_FAILED (601) has the empty default.
        /// </summary>
        public static readonly ApiErrors CANNOT_FIND_DOCUMENT_ANNOTATED_VERSION = new ApiErrors(600, 400, "cannotFindDocumentAnnotatedVersion", "aggregatedCannotFindDocumentAnnotatedVersion");
        public static readonly ApiErrors PRILI_FAILED = new ApiErrors(601, 400, "priliFailed");
        public static readonly ApiErrors INVALID_ANNOTATION_SHARING = new ApiErrors(602, 400, "invalidAnnotationSharing", "aggregatedInvalidAnnotationSharing");

        /// <summary>
        /// Codes 700 to 707, contiguous, all status 400.
        /// </summary>
        public static readonly ApiErrors CANT_OPEN_CSV_STREAM = new ApiErrors(700, 400, "cannotOpenCsvStream");
        public static readonly ApiErrors INCORRECT_NUM_OF_COLUMNS_IN_CSV_STREAM = new ApiErrors(701, 400, "inCorrectNumOfColumnsInCsv");
        public static readonly ApiErrors EMPTY_CSV_STREAM = new ApiErrors(702, 400, "emptyCsvStream");
        public static readonly ApiErrors MALFORMED_ROW_IN_CSV_STREAM = new ApiErrors(703, 400, "malformedRowInCsv");
        public static readonly ApiErrors DUPLICATION_IN_CSV_STREAM = new ApiErrors(704, 400, "duplicationInCsv");
        public static readonly ApiErrors ERROR_WRITING_CSV_STREAM = new ApiErrors(705, 400, "errorWritingCsvStream");
        /// <summary>
        /// This entry and the next use one string for both names, so a caller choosing between the
        /// single and aggregated forms gets the same text either way.
        /// </summary>
        public static readonly ApiErrors TOO_MANY_FILES_FOR_DOWNLOAD = new ApiErrors(706, 400, "downloadTooBig", "downloadTooBig");
        public static readonly ApiErrors TOO_MANY_FILES_FOR_DOWNLOAD_WITH_WATERMARK = new ApiErrors(707, 400, "downloadWatermarkTooBig", "downloadWatermarkTooBig");


        /// <summary>
        /// Codes 720, 721, 723, 724 and 730, all status 400. No entry holds 722 or 725 to 729.
        /// </summary>
        public static readonly ApiErrors REPORT_FILTER_INVALID = new ApiErrors(720, 400, "invalidReportFilter");
        public static readonly ApiErrors REPORT_FILTER_NOT_FOUND = new ApiErrors(721, 400, "reportFilterNotFound");
        public static readonly ApiErrors REPORT_FILTER_EMPTY_NOT_ALLOWED = new ApiErrors(723, 400, "reportFilterEmptyNotAllowed");
        public static readonly ApiErrors REPORT_FILTER_NOT_ALLOWED_FILTER = new ApiErrors(724, 400, "reportFilterNotAllowedFilter");
        public static readonly ApiErrors USER_DOES_NOT_HAVE_NOTIFICATION = new ApiErrors(730, 400, "UserDowsNotHaveNotification");

        /// <summary>
        /// Codes 750 to 755. Status depends on the entry: 401 for 750, 500 for 751 and 400 for 752
        /// to 755.
        /// </summary>
        public static readonly ApiErrors CHANGE_PASSWORD_BAD_OLD_PASSWORD = new ApiErrors(750, 401, "changePasswordBadOldPassword");
        public static readonly ApiErrors CHANGE_PASSWORD_FAILED = new ApiErrors(751, 500, "changePasswordFailed");
        public static readonly ApiErrors ANSWER_TOO_LONG = new ApiErrors(752, 400, "answerTooLong", "aggregatedAnswerTooLong");
        public static readonly ApiErrors INVALID_USERNAME = new ApiErrors(753, 400, "invalidUsername", "aggregatedInvalidUsername");
        public static readonly ApiErrors OAUTH_CLIENT_DETAILS_ALREADY_EXISTS = new ApiErrors(754, 400, "oauthClientDetailsAlreadyExists", "oauthClientDetailsAlreadyExists");
        public static readonly ApiErrors OAUTH_CLIENT_NOT_EXISTS = new ApiErrors(755, 400, "oauthClientDetailsNotExists", "oauthClientDetailsNotExists");

        /// <summary>
        /// Codes 800 and 801, both status 400 with no aggregated name.
        /// </summary>
        public static readonly ApiErrors CANNOT_FIND_DOCUMENT_VERSION = new ApiErrors(800, 400, "cannotFindDocumentVersion");
        public static readonly ApiErrors DOCUMENT_VERSION_NOT_CURRENT = new ApiErrors(801, 400, "documentVersionNotCurrent");

        /// <summary>
        /// Codes 850 and 851. The numbering continues with 852 and 853 after the blank line, so the
        /// two groups form one run.
        /// </summary>
        public static readonly ApiErrors SHARING_NOT_ALLOWED_BY_ORGANIZATION_POLICY = new ApiErrors(850, 400, "sharingNotAllowedByOrganizationPolicy");
        public static readonly ApiErrors SHARING_VALIDATION_NOT_ALLOWED_FOR_LIMITED_ACCESS_TO_DOC_USERS = new ApiErrors(851, 400, "sharingValidationNotAllowedForLimitedAccessToDocUsers");

        /// <summary>
        /// Codes 852 and 853 close the 850 run; no entry holds 854 to 899.
        /// </summary>
        public static readonly ApiErrors SIMPLE_SHARING_NOT_ALLOWED_BY_POLICY = new ApiErrors(852, 400, "simpleSharingNotAllowedByPolicy");
        public static readonly ApiErrors SIMPLE_SHARING_DOCUMENT_MUST_HAVE_DOWNLOAD_ORIGINAL_PERMISSION = new ApiErrors(853, 400, "simpleSharingMustHaveDownloadOriginalPermission");

        /// <summary>
        /// Codes 900 to 907, all status 400. ACTIVE_DIRECTORY_NOT_FOUND (902) is the only one here
        /// with an aggregated name.
        /// </summary>
        public static readonly ApiErrors ACTIVE_DIRECTORY_GROUP_NOT_FOUND = new ApiErrors(900, 400, "activeDirectoryGroupNotFound");
        public static readonly ApiErrors NO_ACTIVE_DIRECTORIES_AVAILABLE_FOR_USER = new ApiErrors(901, 400, "noActiveDirectoriesAvailableForUser");
        public static readonly ApiErrors ACTIVE_DIRECTORY_NOT_FOUND = new ApiErrors(902, 400, "activeDirectoryNotFound", "aggregateActiveDirectoryNotFound");
        public static readonly ApiErrors ACTIVE_DIRECTORY_CONNECTION_ERROR = new ApiErrors(903, 400, "activeDirectoryConnectionError");
        public static readonly ApiErrors ACTIVE_DIRECTORY_BASE_DN_ERROR = new ApiErrors(904, 400, "activeDirectoryBaseDNError");
        public static readonly ApiErrors ACTIVE_DIRECTORY_AUTHENTICATION_ERROR = new ApiErrors(905, 400, "activeDirectoryAuthenticationError");
        public static readonly ApiErrors ACTIVE_DIRECTORY_BASE_DN_SAME_BRANCH_ERROR = new ApiErrors(906, 400, "activeDirectoryBaseDNSameBranchError");
        public static readonly ApiErrors INVALID_ACTIVE_DIRECTORY_GROUP_TYPE_FOR_ACTION = new ApiErrors(907, 400, "invalidActiveDirectoryGroupTypeForAction");

        /// <summary>
        /// Codes 950 to 953, all status 400.
        /// </summary>
        public static readonly ApiErrors STORAGE_ACCESS_ERROR = new ApiErrors(950, 400, "storageAccessError");
        public static readonly ApiErrors DOCUMENT_STORAGE_LOCATION_ALREADY_EXISTS = new ApiErrors(951, 400, "documentStorageLocationAlreadyExists");
        public static readonly ApiErrors CANT_SET_TWO_DEFAULT_STORAGE_LOCATION = new ApiErrors(952, 400, "cantSetTwoDefaultStorageLocation");
        public static readonly ApiErrors DOCUMENT_STORAGE_LOCATION_NOT_EXISTS = new ApiErrors(953, 400, "documentStorageLocationNotExists");

        /// <summary>
        /// Codes 988, 989 and 997, the last three-digit codes declared.
        /// </summary>
        public static readonly ApiErrors EXTERNAL_REPOSITORY_NOT_CONFIGURED_IN_ORGANIZATION = new ApiErrors(988, 400, "externalRepositoryNotConfiguredInOrganization");
        public static readonly ApiErrors EXTERNAL_REPOSITORY_NOT_DEFINED_IN_ORGANIZATION = new ApiErrors(989, 400, "externalRepositoryNotDefinedInOrganization");
        public static readonly ApiErrors SERVICE_CONNECTION_ERROR = new ApiErrors(997, 400, "serviceConnectionError");

        /// <summary>
        /// Codes 10050 to 10056, declared ahead of the block that starts at 10000. Values keeps
        /// this declaration order, so a caller listing Values sees 10056 followed by 10000.
        /// </summary>
        public static readonly ApiErrors SAML_IDP_NOT_FOUND = new ApiErrors(10050, 400, "samlIDPNotFound");
        public static readonly ApiErrors SUBDOMAIN_NOT_FOUND = new ApiErrors(10051, 400, "subdomainNotFound");
        public static readonly ApiErrors IDP_DATA_IS_EMPTY = new ApiErrors(10052, 400, "idpDataIsEmpty");
        public static readonly ApiErrors IDP_UPLOAD_FAILED = new ApiErrors(10053, 400, "ipdUploadFailed");
        public static readonly ApiErrors NO_PROVIDER_FOR_SUBDOMAIN = new ApiErrors(10054, 400, "noProviderForSubdomain");
        public static readonly ApiErrors SAML_IDP_ID_ALREADY_EXISTS = new ApiErrors(10055, 400, "samlIdpIdAlreadyExists");
        public static readonly ApiErrors SAML_SETTINGS_NOT_FOUND = new ApiErrors(10056, 400, "samlSettingsNotFound");

        /// <summary>
        /// The SHARE_POINT_ entries use 10000 to 10013 and 10017 to 10021, all with status 400. The
        /// numbers 10014 to 10016 belong to EXTERNAL_REPOSITORY_ entries further down this block.
        /// </summary>
        public static readonly ApiErrors SHARE_POINT_UNEXPECTED_ERROR = new ApiErrors(10000, 400, "sharePointUnexpectedError");
        public static readonly ApiErrors SHARE_POINT_CREDENTIALS_NOT_LOADED = new ApiErrors(10001, 400, "sharePointCredentialsNotLoaded");
        public static readonly ApiErrors SHARE_POINT_USER_NOT_FOUND = new ApiErrors(10002, 400, "sharePointUserNotFound");
        public static readonly ApiErrors SHARE_POINT_ACTION_NOT_ALLOWED = new ApiErrors(10003, 400, "sharePointActionNotAllowed");
        public static readonly ApiErrors SHARE_POINT_FILE_CHECKED_OUT = new ApiErrors(10004, 400, "sharePointFileCheckedOut");
        public static readonly ApiErrors SHARE_POINT_NO_MAJOR_VERSIONS_FOUND = new ApiErrors(10005, 400, "sharePointNoMajorVersionsFound");
        public static readonly ApiErrors SHARE_POINT_INVALID_OPERATION_IN_ROOM = new ApiErrors(10006, 400, "sharePointInvalidOperationInRoom");
        public static readonly ApiErrors SHARE_POINT_VALIDATION_FAILED_FOR_SITE_COLLECTION = new ApiErrors(10007, 400, "sharePointValidationFailedForSiteCollection");
        public static readonly ApiErrors SHARE_POINT_VALIDATION_FAILED_FOR_DALMEDEX_SITE = new ApiErrors(10008, 400, "sharePointValidationFailedForDalmeDexSite");
        public static readonly ApiErrors SHARE_POINT_URL_NOT_CONFIGURED = new ApiErrors(10009, 400, "sharePointURLNotConfigured");
        public static readonly ApiErrors SHARE_POINT_V30_UNEXPECTED_ERROR = new ApiErrors(10010, 400, "sharePointV30UnexpectedError");
        public static readonly ApiErrors SHARE_POINT_ONLINE_UNEXPECTED_ERROR = new ApiErrors(10011, 400, "sharePointOnlineUnexpectedError");
        public static readonly ApiErrors SHARE_POINT_V30_TIMEOUT_ERROR = new ApiErrors(10012, 400, "sharePointV30TimeoutError");
        public static readonly ApiErrors SHARE_POINT_ONLINE_TIMEOUT_ERROR = new ApiErrors(10013, 400, "sharePointOnlineTimeoutError");
        public static readonly ApiErrors SHARE_POINT_PROTECTOR_SEAL_ERROR = new ApiErrors(10017, 400, "sharePointProtectorSealError");
        public static readonly ApiErrors SHARE_POINT_PROTECTOR_PUSH_DOCUMENT_ERROR = new ApiErrors(10018, 400, "sharePointProtectorPushDocumentError");
        public static readonly ApiErrors SHARE_POINT_V20_TIMEOUT_ERROR = new ApiErrors(10019, 400, "sharePointV20TimeoutError");
        public static readonly ApiErrors SHARE_POINT_TIMEOUT_ERROR = new ApiErrors(10020, 400, "sharePointTimeoutError");
        public static readonly ApiErrors SHARE_POINT_ONLINE_URL_NOT_CONFIGURED = new ApiErrors(10021, 400, "sharePointOnlineUrlNotConfigured");
        /// <summary>
        /// Code 10011 is also SHARE_POINT_ONLINE_UNEXPECTED_ERROR's. This instance is reachable
        /// only through the field. A caller that stores its code and later resolves it with
        /// FindErrorByCode gets the SHARE_POINT_ entry, whose message name differs, so a round trip
        /// by number does not give this entry back.
        /// </summary>
        public static readonly ApiErrors EXTERNAL_REPOSITORY_INITIAL_SYNC_UNKNOWN_ERROR = new ApiErrors(10011, 400, "externalRepositoryInitialSyncUnknownError");
        /// <summary>
        /// Same situation with code 10013: a round trip through FindErrorByCode yields
        /// SHARE_POINT_ONLINE_TIMEOUT_ERROR.
        /// </summary>
        public static readonly ApiErrors EXTERNAL_REPOSITORY_ROOM_ALREADY_SYNCED = new ApiErrors(10013, 400, "externalRepositoryRoomAlreadySynced");
        /// <summary>
        /// Codes 10014 to 10016 are held by no SHARE_POINT_ entry, and these three are yielded by
        /// Values, so lookups of those numbers return them.
        /// </summary>
        public static readonly ApiErrors EXTERNAL_REPOSITORY_ROOM_NOT_IN_SYNC_ERROR_MODE = new ApiErrors(10014, 400, "externalRepositoryRoomNotInSyncErrorMode");
        public static readonly ApiErrors EXTERNAL_REPOSITORY_ALREADY_EXISTS = new ApiErrors(10015, 400, "externalRepositoryAlreadyExists");
        public static readonly ApiErrors EXTERNAL_REPOSITORY_NOT_EXIST = new ApiErrors(10016, 400, "externalRepositoryNotExist");
        /// <summary>
        /// Same situation with code 10021: FindErrorByCode(10021) yields
        /// SHARE_POINT_ONLINE_URL_NOT_CONFIGURED, never this entry.
        /// </summary>
        public static readonly ApiErrors EXTERNAL_REPOSITORY_VALIDATE_CREDENTIALS_ERROR = new ApiErrors(10021, 400, "externalRepositoryValidateCredentialsErrors");
        public static readonly ApiErrors EXTERNAL_REPOSITORY_INVALID_CREDENTIALS = new ApiErrors(10022, 400, "externalRepositoryInvalidCredentials");
        public static readonly ApiErrors EXTERNAL_REPOSITORY_DELETE_ERROR = new ApiErrors(10023, 400, "externalRepositoryDeleteError");

        /// <summary>
        /// Codes 10100 to 10115, then 10150 to 10164 from INVALID_PASSWORD on. All have status 400.
        /// </summary>
        public static readonly ApiErrors ORGANIZATION_ALREADY_EXIST = new ApiErrors(10100, 400, "organizationAlreadyExist");
        public static readonly ApiErrors ORGANIZATION_NOT_FOUND = new ApiErrors(10101, 400, "organizationNotFound");
        public static readonly ApiErrors ORGANIZATION_NAME_EXIST = new ApiErrors(10102, 400, "organizationNameExist");
        public static readonly ApiErrors PLAN_NOT_FOUND = new ApiErrors(10103, 400, "planNotFound");
        public static readonly ApiErrors CANNOT_REMOVE_ALL_IAPP_USERS = new ApiErrors(10104, 400, "cannotRemoveAllIappUsers");
        public static readonly ApiErrors IDENTITY_PROVIDER_NOT_FOUND = new ApiErrors(10105, 400, "identityProviderNotFound");
        public static readonly ApiErrors INVALID_IDENTITY_PROVIDER_TYPE = new ApiErrors(10106, 400, "invalidIdentityProviderType");
        public static readonly ApiErrors IDENTITY_PROVIDER_USED_BY_ORGS = new ApiErrors(10107, 400, "identityProviderUsedByOrgs");
        public static readonly ApiErrors IDENTITY_PROVIDER_USED_IN_MULTI = new ApiErrors(10108, 400, "identityProviderUsedInMulti");
        public static readonly ApiErrors IAPP_USER_ALREADY_EXIST = new ApiErrors(10109, 400, "iappUserAlreadyExist");
        public static readonly ApiErrors BB_EID_IDP_NOT_FOUND_FOR_ORG = new ApiErrors(10110, 400, "bbEidIdpNotFoundForOrg");
        public static readonly ApiErrors IDENTITY_PROVIDER_ALREADY_EXISTS = new ApiErrors(10111, 400, "identityProviderAlreadyExists");
        public static readonly ApiErrors IDENTITY_PROVIDER_SYSTEM_ACCOUNT_NOT_IN_ORGANIZATION = new ApiErrors(10112, 400, "identityProviderSystemAccountNotInOrganization");
        public static readonly ApiErrors ISSUER_NOT_FOUND = new ApiErrors(10113, 400, "issuerNotFound");
        public static readonly ApiErrors IDENTITY_PROVIDER_NOT_FOUND_BY_AUTHENTICATION_METHOD = new ApiErrors(10114, 400, "identityProviderNotFoundByAuthenticationMethod");
        public static readonly ApiErrors IDENTITY_PROVIDER_NOT_FOUND_FOR_ORG = new ApiErrors(10115, 400, "identityProviderNotFoundForOrg");
        /// <summary>
        /// Start of the 10150 run. No entry holds 10116 to 10149, so those numbers resolve to null.
        /// </summary>
        public static readonly ApiErrors INVALID_PASSWORD = new ApiErrors(10150, 400, "invalidPassword");
        public static readonly ApiErrors INVALID_CREDENTIALS = new ApiErrors(10151, 400, "invalidCredentials");
        public static readonly ApiErrors CHANGE_PASSWORD_INVALID_PASSWORD = new ApiErrors(10152, 400, "changePasswordInvalidPassword");
        public static readonly ApiErrors PASSWORD_CANNOT_BE_USED = new ApiErrors(10153, 400, "passwordCannotBeUsed");
        public static readonly ApiErrors PASSWORD_IS_TOO_LONG = new ApiErrors(10154, 400, "passwordIsTooLong");
        public static readonly ApiErrors PASSWORD_IS_TOO_SHORT = new ApiErrors(10155, 400, "passwordIsTooShort");
        public static readonly ApiErrors PASSWORD_TOO_FEW_UPPERS = new ApiErrors(10156, 400, "passwordTooFewUppers");
        public static readonly ApiErrors PASSWORD_TOO_FEW_LOWERS = new ApiErrors(10157, 400, "passwordTooFewLowers");
        public static readonly ApiErrors PASSWORD_TOO_FEW_NUMERICS = new ApiErrors(10158, 400, "passwordTooFewNumerics");
        public static readonly ApiErrors PASSWORD_TOO_FEW_SPECIAL_SYMBOLS = new ApiErrors(10159, 400, "passwordTooFewSpecialSymbols");
        public static readonly ApiErrors USER_NAME_PASSWORD_SETTINGS_NOT_CONFIGURED = new ApiErrors(10160, 400, "userNamePasswordNotConfigured");
        public static readonly ApiErrors SECRET_ANSWER_IS_TOO_SHORT = new ApiErrors(10161, 400, "answerIsTooShort");
        public static readonly ApiErrors INVALID_SECRET_ANSWER = new ApiErrors(10162, 400, "invalidSecretAnswer");
        public static readonly ApiErrors AMOUNT_OF_PASSWORD_CHANGES_RESTRICTED = new ApiErrors(10163, 400, "amountOfPasswordChangesRestricted");
        public static readonly ApiErrors PASSWORD_RESTRICTED_BY_HISTORY_SETTINGS = new ApiErrors(10164, 400, "passwordRestrictedByHistorySettings");

        /// <summary>
        /// Codes 10200 to 10206, all with status 403, unlike the neighbouring five-digit blocks,
        /// which use 400.
        /// </summary>
        public static readonly ApiErrors REJECTED_BY_DLP = new ApiErrors(10200, 403, "rejectedByDlp");
        public static readonly ApiErrors DLP_NOT_CONFIGURED_FOR_ORGANIZATION = new ApiErrors(10201, 403, "dlpNotConfiguredForOrganization");
        public static readonly ApiErrors DLP_VALIDATION_REQUIRED = new ApiErrors(10202, 403, "dlpValidationRequired");
        public static readonly ApiErrors PROTECTOR_RULES_USE_DLP = new ApiErrors(10203, 403, "protectorRulesUseDlp");
        public static readonly ApiErrors PROTECT_ANYWHERE_RULE_CANNOT_BE_REMOVED = new ApiErrors(10204, 403, "protectAnywhereRuleCannotBeRemoved");
        public static readonly ApiErrors PROTECT_ANYWHERE_NOT_APPLICABLE_FOR_EXTERNAL_REPOSITORY = new ApiErrors(10205, 403, "protectAnywhereNotApplicableForExternalRepository");
        public static readonly ApiErrors PROTECT_ANYWHERE_WHITE_LISTED_USERS_REQUIRED = new ApiErrors(10206, 403, "protectAnywhereWhiteListedUsersRequired");

        /// <summary>
        /// Codes 10300 to 10308, contiguous, all status 400.
        /// </summary>
        public static readonly ApiErrors CIFS_UNEXPECTED_ERROR = new ApiErrors(10300, 400, "cifsUnexpectedError");
        public static readonly ApiErrors CIFS_USER_NOT_FOUND = new ApiErrors(10301, 400, "cifsUserNotFound");
        public static readonly ApiErrors CIFS_ACTION_NOT_ALLOWED = new ApiErrors(10302, 400, "cifsActionNotAllowed");
        public static readonly ApiErrors CIFS_ROOM_NOT_INITIALLY_SYNCED_BY_UNKNOWN_ERROR = new ApiErrors(10303, 400, "cifsRoomNotInitiallySyncedByUnknownError");
        public static readonly ApiErrors CIFS_ROOM_IS_STILL_INITIALLY_SYNCING = new ApiErrors(10304, 400, "cifsRoomIsStillInitiallySyncing");
        public static readonly ApiErrors CIFS_EMPTY_CREDENTIALS = new ApiErrors(10305, 400, "cifsEmptyCredentials");
        public static readonly ApiErrors CIFS_VALIDATION_FAILED_FOR_DALMEDEX_SITE = new ApiErrors(10306, 400, "cifsValidationFailedForDalmeDexSite");
        public static readonly ApiErrors CIFS_USED_BY_ANOTHER_PROCESS = new ApiErrors(10307, 400, "cifsUsedByAnotherProcess");
        public static readonly ApiErrors CIFS_TIMEOUT_ERROR = new ApiErrors(10308, 400, "cifsPointOnlineTimeoutError");

        /// <summary>
        /// Codes 10400 to 10419, contiguous, all status 400.
        /// </summary>
        public static readonly ApiErrors GOOGLE_DRIVE_UNEXPECTED_ERROR = new ApiErrors(10400, 400, "googleDriveUnexpectedError");
        public static readonly ApiErrors GOOGLE_DRIVE_INSUFFICIENT_PRIVILEGES = new ApiErrors(10401, 400, "googleDriveInsufficientPrivileges");
        public static readonly ApiErrors GOOGLE_DRIVE_INVALID_TOKEN = new ApiErrors(10402, 400, "googleDriveInvalidToken");
        public static readonly ApiErrors GOOGLE_DRIVE_ROOM_NOT_ALLOWED_BY_POLICY = new ApiErrors(10403, 400, "googleDriveRoomNotAllowedByPolicy");
        public static readonly ApiErrors GOOGLE_DRIVE_FOLDER_ALREADY_EXISTS = new ApiErrors(10404, 400, "googleDriveFolderAlreadyExists");
        public static readonly ApiErrors GOOGLE_DRIVE_CANNOT_UPLOAD_DOCUMENT = new ApiErrors(10405, 400, "googleDriveCannotUploadDocument");
        public static readonly ApiErrors GOOGLE_DRIVE_CANNOT_DELETE_FOLDER = new ApiErrors(10406, 400, "googleDriveCannotDeleteFolder");
        public static readonly ApiErrors GOOGLE_DRIVE_CANNOT_DELETE_FILE = new ApiErrors(10407, 400, "googleDriveCannotDeleteFile");
        public static readonly ApiErrors GOOGLE_DRIVE_CANNOT_CREATE_FOLDER = new ApiErrors(10408, 400, "googleDriveCannotCreateFolder");
        public static readonly ApiErrors GOOGLE_DRIVE_CANNOT_CREATE_FILE = new ApiErrors(10409, 400, "googleDriveCannotCreateFile");
        public static readonly ApiErrors GOOGLE_DRIVE_CANNOT_UPDATE_FOLDER = new ApiErrors(10410, 400, "googleDriveCannotUpdateFolder");
        public static readonly ApiErrors GOOGLE_DRIVE_CANNOT_UPDATE_FILE = new ApiErrors(10411, 400, "googleDriveCannotUpdateFile");
        public static readonly ApiErrors GOOGLE_DRIVE_CANNOT_RETRIEVE_ACCESS_TOKEN = new ApiErrors(10412, 400, "googleDriveCannotRetrieveAccessToken");
        public static readonly ApiErrors GOOGLE_DRIVE_INITIAL_SYNC_UNKNOWN_ERROR = new ApiErrors(10413, 400, "googleDriveInitialSyncUnknownError");
        public static readonly ApiErrors GOOGLE_DRIVE_ROOM_STILL_SYNCING = new ApiErrors(10414, 400, "googleDriveRoomStillSyncing");
        public static readonly ApiErrors GOOGLE_DRIVE_ROOM_ALREADY_SYNCED = new ApiErrors(10415, 400, "googleDriveRoomAlreadySynced");
        public static readonly ApiErrors GOOGLE_DRIVE_ROOM_NOT_IN_SYNC_ERROR_MODE = new ApiErrors(10416, 400, "googleDriveRoomNotInSyncErrorMode");
        public static readonly ApiErrors GOOGLE_DRIVE_CONNECTOR_NOT_CONFIGURED_IN_ORGANIZATION = new ApiErrors(10417, 400, "googleDriveConnectorNotConfiguredInOrganization");
        public static readonly ApiErrors GOOGLE_DRIVE_UNAUTHORIZED_ERROR = new ApiErrors(10418, 400, "googleDriveUnauthorizedError");
        public static readonly ApiErrors GOOGLE_DRIVE_RATE_LIMIT_EXCEEDED = new ApiErrors(10419, 400, "googleDriveRateLimitExceeded");

        /// <summary>
        /// Codes 10500 to 10505. These do not overlap the EXTERNAL_REPOSITORY_ codes declared with
        /// the SHARE_POINT_ block, so each number here resolves to a single entry.
        /// </summary>
        public static readonly ApiErrors EXTERNAL_REPOSITORY_NOT_CONFIGURED = new ApiErrors(10500, 400, "externalRepositoryNotConfigured");
        public static readonly ApiErrors EXTERNAL_REPOSITORY_UNEXPECTED_ERROR = new ApiErrors(10501, 400, "externalRepositoryUnexpectedError");
        public static readonly ApiErrors EXTERNAL_REPOSITORY_NOT_IN_CACHE = new ApiErrors(10502, 400, "externalRepositoryNotInCache");
        public static readonly ApiErrors EXTERNAL_REPOSITORY_INVALID_PARAMETER_CONFIGURED = new ApiErrors(10503, 400, "externalRepositoryInvalidParamaterConfigured");
        public static readonly ApiErrors MULTIPLE_EXTERNAL_REPOSITORIES_FOR_THE_SAME_TYPE = new ApiErrors(10504, 400, "multipleExternalRepositoriesForTheSameType");
        public static readonly ApiErrors CONFIGURING_AN_EXTERNAL_CONNECTOR_IS_NOT_ALLOWED = new ApiErrors(10505, 400, "configuringAnExternalConnectorIsNotAllowed");

        /// <summary>
        /// Codes 10600 to 10614, contiguous, all status 400.
        /// </summary>
        public static readonly ApiErrors TRANSIENT_WORKSPACE_UNEXPECTED_ERROR = new ApiErrors(10600, 400, "transientWorkspaceUnexpectedError");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_CREDENTIALS_NOT_LOADED = new ApiErrors(10601, 400, "transientWorkspaceCredentialsNotLoaded");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_USER_NOT_FOUND = new ApiErrors(10602, 400, "transientWorkspaceUserNotFound");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_ACTION_NOT_ALLOWED = new ApiErrors(10603, 400, "transientWorkspaceActionNotAllowed");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_INVALID_OPERATION_IN_ROOM = new ApiErrors(10604, 400, "transientWorkspaceInvalidOperationInRoom");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_VALIDATION_FAILED_FOR_SITE_COLLECTION = new ApiErrors(10605, 400, "transientWorkspaceValidationFailedForSiteCollection");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_URL_NOT_CONFIGURED = new ApiErrors(10606, 400, "transientWorkspaceURLNotConfigured");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_TIMEOUT_ERROR = new ApiErrors(10607, 400, "transientWorkspaceTimeoutError");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_INVALID_PATH = new ApiErrors(10608, 400, "transientWorkspaceInvalidPath");
        public static readonly ApiErrors TRANSIENT_FOLDER_NAME_ALREADY_EXISTS = new ApiErrors(10609, 400, "transientFolderNameAlreadyExists");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_CREDENTIALS_ALREADY_EXISTS = new ApiErrors(10610, 400, "transientWorkspaceCredentialsAlreadyExists");
        public static readonly ApiErrors ACTION_NOT_ALLOWED_FOR_NON_TRANSIENT_WORKSPACE = new ApiErrors(10611, 400, "actionNotAllowedForNonTransientWorkspace");
        public static readonly ApiErrors TRANSIENT_WORKSPACE_MISSING_CREDENTIALS = new ApiErrors(10612, 400, "transientWorkspaceMissingCredentials");
        public static readonly ApiErrors CONFIGURING_KCD_FOR_SHAREPOINT_ONLINE_OR_ONEDRIVE_IS_NOT_ALLOWED = new ApiErrors(10613, 400, "configuringkcdforsharepointonlineoronedriveisnotallowed");
        public static readonly ApiErrors REPOSITORY_NAME_ALREADY_EXISTS = new ApiErrors(10614, 400, "repositoryNameAlreadyExists");

        /// <summary>
        /// Codes 10700 to 10706, contiguous, all status 400.
        /// </summary>
        public static readonly ApiErrors ONE_DRIVE_WORKSPACE_UNEXPECTED_ERROR = new ApiErrors(10700, 400, "oneDriveWorkspaceUnexpectedError");
        public static readonly ApiErrors ONE_DRIVE_WORKSPACE_ACTION_NOT_ALLOWED = new ApiErrors(10701, 400, "oneDriveWorkspaceActionNotAllowed");
        public static readonly ApiErrors ONE_DRIVE_WORKSPACE_VALIDATION_FAILED_FOR_SITE_COLLECTION = new ApiErrors(10702, 400, "oneDriveWorkspaceValidationFailedForSiteCollection");
        public static readonly ApiErrors ONE_DRIVE_WORKSPACE_TIMEOUT_ERROR = new ApiErrors(10703, 400, "oneDriveWorkspaceTimeoutError");
        public static readonly ApiErrors ONE_DRIVE_WORKSPACE_INVALID_PATH = new ApiErrors(10704, 400, "oneDriveWorkspaceInvalidPath");
        public static readonly ApiErrors ONE_DRIVE_WORKSPACE_NAME_ALREADY_EXISTS = new ApiErrors(10705, 400, "oneDriveWorkspaceNameAlreadyExists");
        public static readonly ApiErrors ONE_DRIVE_URL_NOT_CONFIGURED = new ApiErrors(10706, 400, "oneDriveUrlNotConfigured");

        /// <summary>
        /// Codes 11000 to 11009. CHANGE_PASSWORD_EXPIRED (11006) and
        /// AUTHENTICATION_METHOD_DOES_NOT_MATCH_SUBDOMAIN (11009) use 401; the rest use 400.
        /// </summary>
        public static readonly ApiErrors USER_DOES_NOT_EXISTS = new ApiErrors(11000, 400, "userDoesNotExists");
        public static readonly ApiErrors USER_IS_LOCKED = new ApiErrors(11001, 400, "userIsLocked");
        public static readonly ApiErrors CLIENT_VALIDATION_FAILED = new ApiErrors(11002, 400, "clientValidationFailed");
        public static readonly ApiErrors CODE_REFRESH_FAILED = new ApiErrors(11003, 400, "codeRefreshFailed");
        public static readonly ApiErrors LINK_HAS_EXPIRED = new ApiErrors(11004, 400, "linkHasExpired");
        public static readonly ApiErrors INCORRECT_ANSWER = new ApiErrors(11005, 400, "incorrectAnswer");
        public static readonly ApiErrors CHANGE_PASSWORD_EXPIRED = new ApiErrors(11006, 401, "changePasswordExpired");
        public static readonly ApiErrors CHANGE_PASSWORD_NEW_PASSWORD_SAME_AS_OLD_PASSWORD = new ApiErrors(11007, 400, "changePasswordNewPasswordSameAsOldPassword");
        public static readonly ApiErrors USER_GOT_LOCKED = new ApiErrors(11008, 400, "userGotLocked");
        public static readonly ApiErrors AUTHENTICATION_METHOD_DOES_NOT_MATCH_SUBDOMAIN = new ApiErrors(11009, 401, "authenticationMethodsDoesNotMatchSubdomain");

        /// <summary>
        /// Codes 11100 to 11103, then the single 11150 entry below.
        /// </summary>
        public static readonly ApiErrors TIER_NOT_FOUND = new ApiErrors(11100, 400, "tierNotFound");
        public static readonly ApiErrors LICENSE_EXPIRED = new ApiErrors(11101, 400, "licenseExpired");
        public static readonly ApiErrors TIER_NAME_ALREADY_EXIST = new ApiErrors(11102, 400, "tierNameAlreadyExist");
        public static readonly ApiErrors CANNOT_MANIPULATE_TIER_IN_USE = new ApiErrors(11103, 400, "cannotManipulateTierInUse");

        public static readonly ApiErrors FILE_TYPE_CANNOT_BE_IN_BOTH_WHITE_LIST_AND_BLACK_LIST = new ApiErrors(11150, 400, "fileTypeCannotBeInBothWhiteListAndBlackList");

        /// <summary>
        /// Codes 12000 and 12001.
        /// </summary>
        public static readonly ApiErrors BES_CONFIGURATION_NOT_FOUND = new ApiErrors(12000, 400, "besConfigurationNotFound");
        public static readonly ApiErrors BES_INTERNAL_ERROR = new ApiErrors(12001, 400, "besInternalError");

        /// <summary>
        /// Three runs declared as one block: 13000, 13100 to 13102, and 13200 to 13210. All have
        /// status 400.
        /// </summary>
        public static readonly ApiErrors UNSAFE_HTML_CHARACTERS = new ApiErrors(13000, 400, "unsafeHtmlCharacters");
        public static readonly ApiErrors CANT_SET_ADMIN_EXCEPT_ADMINISTRATORS_GROUP = new ApiErrors(13100, 400, "cantSetAdminExceptAdministratorsGroup");
        public static readonly ApiErrors CANT_REMOVE_ADMINISTRATORS_GROUP = new ApiErrors(13101, 400, "cantRemoveAdministratorsGroup");
        public static readonly ApiErrors PERMITTED_ENTITY_ALREADY_IN_ROOM = new ApiErrors(13102, 400, "permittedEntityAlreadyInRoom");
        public static readonly ApiErrors TIER_NOT_ENABLED_FOR_ORG_POLICY = new ApiErrors(13200, 400, "tierNotEnabledForOrgPolicy");
        public static readonly ApiErrors WORKSPACE_ROLE_NAME_ALREADY_EXISTS_IN_ORGANIZATION = new ApiErrors(13201, 400, "workspaceRoleAlreadyExistsInOrganization");
        public static readonly ApiErrors WORKSPACE_ROLE_NOT_FOUND = new ApiErrors(13202, 400, "workspaceRoleNotFound");
        public static readonly ApiErrors WORKSPACE_ROLE_TO_DELETE_ACTIVE_IN_ORGANIZATION = new ApiErrors(13203, 400, "workspaceRoleToDeleteActiveInOrganization");
        public static readonly ApiErrors WORKSPACE_ROLE_CAPABILITIES_ARE_INCONSISTENT = new ApiErrors(13204, 400, "workspaceRoleCapabilitiesAreInconsistent");
        public static readonly ApiErrors CAPABILITY_IS_NOT_ASSIGNABLE_TO_WORKSPACE_ROLE = new ApiErrors(13205, 400, "capabilityIsNotAssignableToWorkspaceRole");
        public static readonly ApiErrors WORKSPACE_ROLE_NAME_NOT_FOUND = new ApiErrors(13206, 400, "workspaceRoleNameNotFound");
        public static readonly ApiErrors WORKSPACE_ROLE_ACRONYM_ALREADY_EXISTS_IN_ORGANIZATION = new ApiErrors(13207, 400, "workspaceRoleAcronymAlreadyExistsInOrganization");
        /// <summary>
        /// Codes 13208 and 13209 belong to this 13200 run. They are separate from the DOCU_SIGN_
        /// and DOCUSIGN_ entries at 17000 to 17003 near the end.
        /// </summary>
        public static readonly ApiErrors DOCUSIGN_ACCOUNT_MISSING = new ApiErrors(13208, 400, "docuSignAccountInfoMissing");
        public static readonly ApiErrors DOCUSIGN_ENABLE_IS_REQUIRED = new ApiErrors(13209, 400, "docuSignEnableFlagIsRequired");
        public static readonly ApiErrors COMMENTS_DEFAULT_VALUE_CANT_BE_TRUE_WHEN_COMMENTS_DISABLE = new ApiErrors(13210, 400, "commentsDefaultValueCantBeTrueWhenCommentsDisable");

        /// <summary>
        /// Single entry 14000, then 15000 and 15001, then 16000 in the blocks below.
        /// </summary>
        public static readonly ApiErrors CANNOT_ADD_USER_WITH_NO_ACCESS_TO_FOLDER = new ApiErrors(14000, 400, "cannotAddUserWithNoAccessToFolder");

        public static readonly ApiErrors CANNOT_ENABLE_WOPI_FOR_ORGANIZATION = new ApiErrors(15000, 400, "cannotEnableWopiForOrganization");
        public static readonly ApiErrors INVALID_FILE_TYPE_FOR_WOPI = new ApiErrors(15001, 400, "invalidFileTypeForWopi");

        public static readonly ApiErrors URL_DOES_NOT_EXIST = new ApiErrors(16000, 400, "urlDoesNotExist");

        /// <summary>
        /// Codes 16100 to 16108, followed in the same block by 16200 on the last line.
        /// </summary>
        public static readonly ApiErrors CANNOT_CREATE_NEW_COMMENT = new ApiErrors(16100, 400, "cannotCreateNewComment");
        public static readonly ApiErrors INVALID_COMMENT_FORMAT = new ApiErrors(16101, 400, "invalidCommentFormat");
        public static readonly ApiErrors CANNOT_ENCRYPT_COMMENT_DATA = new ApiErrors(16102, 400, "cannotEncryptCommentData");
        public static readonly ApiErrors CANNOT_DECRYPT_COMMENT_DATA = new ApiErrors(16103, 400, "cannotDecryptCommentData");
        public static readonly ApiErrors FAILED_TO_ADD_MENTION_USER_TO_COMMENT = new ApiErrors(16104, 400, "failedToAddMentionUserToComment");
        public static readonly ApiErrors FAILED_TO_DELETE_COMMENT = new ApiErrors(16105, 400, "failedToDeleteComment");
        public static readonly ApiErrors NO_COMMENTS_EXIST = new ApiErrors(16106, 400, "noCommentsExist");
        public static readonly ApiErrors ONLY_ONE_COMMENT_HIERARCHY_ALLOWED = new ApiErrors(16107, 400, "onlyOneCommentHierarchyAllowed");
        public static readonly ApiErrors CANT_SET_COMMENTS_PERMISSION = new ApiErrors(16108, 400, "cantSetCommentsPermInOrg");
        public static readonly ApiErrors FAILED_TO_REGISTER_USER_FOR_PUSH_NOTIFICATIONS = new ApiErrors(16200, 400, "failedToRegisterUserForPushNotifications");

        /// <summary>
        /// Codes 17000 to 17002. The first uses status 500 and the other two 400.
        /// </summary>
        public static readonly ApiErrors DOCU_SIGN_CALL_FAILED = new ApiErrors(17000, 500, "docuSignCallFailed");
        public static readonly ApiErrors DOCUSIGN_INVALID_CREDENTIALS = new ApiErrors(17001, 400, "docuSignInvalidCredentials");
        public static readonly ApiErrors DOCUSIGN_CREDENTIALS_NOT_SET = new ApiErrors(17002, 400, "docuSignCredentialsNotSet");

        /// <summary>
        /// Code 17003 with status 401, the highest code declared.
        /// </summary>
        public static readonly ApiErrors DOCUSIGN_INVALID_NOTIFICATION = new ApiErrors(17003, 401, "docuSignInvalidNotification");

        /// <summary>
        /// Iterator property: each read starts a fresh pass that yields the shared field objects
        /// one at a time, and nothing is cached. The fields are read only when the iterator runs,
        /// after static initialisation has assigned them, so the sequence holds the constants
        /// themselves. A constant missing from this list still exists but FindErrorByCode cannot
        /// find it.
        /// </summary>
        public static IEnumerable<ApiErrors> Values
        {
          // The yield lines below mirror the field blocks one for one, in the same order and with
          // matching blank-line breaks, so comparing the two side by side shows a missing line.
          get
            {
              // REQUIRED_FIELD_MISSING is element zero. Because this is an iterator, none of these
              // lines runs until a caller enumerates Values. A caller that stops early, such as a
              // First() call that finds its match, never reaches the later lines.
              yield return REQUIRED_FIELD_MISSING;
              yield return INVALID_EMAIL_ADDRESS;
              yield return PERMISSION_DENIED;
              yield return INVALID_PARAMETER;
              yield return ACTION_NOT_ALLOWED;
              yield return INVALID_ACTION_LOG_RECORD_TYPE;
              yield return ITEMS_NOT_FOUND;
              yield return MISSING_EMAIL_ADDRESS;
              yield return EMAIL_NOT_PROPERLY_FORMATTED;
              yield return SEND_EMAIL_BAD_RECIPIENT;
              yield return NAME_TOO_LONG;
              yield return DUPLICATE_NAME;
              yield return PARAMETERS_MUTUALLY_EXCLUSIVE;
              yield return UNEXPECTED_ENTITY_TYPE;
              yield return SEND_NOTIFICATION_BAD_RECIPIENT;
              yield return SEND_SUMMARY_EMAIL_BAD_RECIPIENT;
              yield return API_FUNCTION_NOT_FOUND;
              yield return LIST_MEMBER_NOT_FOUND;
              yield return OBJECT_ALREADY_EXIST;
              yield return RESOURCE_NOT_FOUND;
              yield return SESSION_ID_REQUIRED;
              yield return INVALID_CONTENT_TYPE;
              yield return MALFORMED_REQUEST;
              yield return METHOD_NOT_ALLOWED;
              yield return ACTION_NOT_ALLOWED_FOR_USER;
              yield return UNEXPECTED_ERROR;
              yield return CANNOT_SET_TWO_DEFAULT_IDENTITY_PROVIDERS;
              yield return INVALID_DATE_RANGE;
              yield return USER_IS_NOT_PROVISIONED;
              yield return ORGANIZATION_REQUIRED;
              yield return TOKEN_VALIDATION_FAILED;
              yield return INVALID_GOOD_BASIC_AUTH_HEADER;
              yield return INVALID_PUBLIC_KEY_SUPPLIED;

              // The iterator does no sorting, so Values is in ascending code order only where the
              // declarations are. It is not sorted overall: the 13350 series follows 349, and
              // 10050 comes before 10000. A caller that needs codes in order must sort them.
              yield return DEVICE_NOT_FOUND;
              yield return YOU_ARE_NOT_AUTHENTICATED_ON_DEVICE;
              yield return USER_NOT_AUTHENTICATED_ON_DEVICE;
              yield return AUTHENTICATION_LINK_EXPIRED;
              yield return DEVICE_MISMATCH;
              yield return MISSING_RECIPIENT_LIST;
              yield return WIPE_USER_FROM_DEVICE;
              yield return DEVICE_TYPE_NOT_ALLOWED;
              yield return TAG_NAME_TOO_LONG;
              yield return USER_NAME_TOO_LONG;
              yield return BAD_AUTHENTICATION_LINK_EXPIRED_DATE;
              yield return DEVICE_ID_NOT_AUTHENTICATED;
              yield return EMPTY_EMAIL_ADDRESS;
              yield return AUTHENTICATION_LINK_INVALID;
              yield return DEVICE_IS_DISABLED_IN_ORG;
              yield return USER_DEVICE_PIN_CODE_INVALID;
              yield return USER_DEVICE_PIN_CODE_EXPIRED;
              yield return EMAIL_LIMIT_EXCEEDED;
              yield return UNEXPECTED_IO_EXCEPTION;
              yield return ACCESS_IS_LIMITED_TO_CERTAIN_DEVICES;

              // Each yield hands out the same object the field holds. Changing a property on an
              // element taken from Values changes the constant itself, for every caller.
              yield return CANT_GIVE_PERMISSION;
              yield return NO_PERMISSION_FOR_RECIPIENT;
              yield return PERMISSION_REVOKED;
              yield return PERMISSION_EXPIRED;
              yield return NO_DOWNLOAD_PERMISSION;
              yield return NO_PERMISSION_CREATE_USER;
              yield return NO_PASSWORD;
              yield return USER_DOESNT_HAVE_PERMISSION_FIELD;
              yield return ENTITIES_NOT_IN_ROOM;
              yield return USER_NOT_IN_ROOM;
              yield return GROUP_NOT_FOUND;
              yield return NO_RECIPIENT_LIST_TO_REVOKE;
              yield return NO_RECIPIENT_TO_REVOKE_FOUND;
              yield return CANT_SET_DOWNLOAD_ORIGINAL_PERMISSION;
              yield return CANNOT_REVOKE_PERMISSIONS_FROM_ROOM_ADMIN;
              yield return CANT_SET_DOWNLOAD_PROTECTED_PERMISSION;
              yield return ENTITY_ALREADY_IN_FOLDER;
              yield return CANT_MAKE_ROOT_FOLDER_INHERIT;
              yield return PERMISSION_REQUEST_NOT_FOUND;
              yield return ENTITIES_NOT_IN_FOLDER;
              yield return CANNOT_CHANGE_ROOM_ADMIN_PERMISSIONS;
              yield return USER_DOES_NOT_HAVE_MANAGE_EXTERNAL_DATA_CAPABILITIES;
              yield return FOLDERS_AND_DOCUMENTS_NOT_IN_THE_SAME_FOLDER;
              yield return CANNOT_SET_ADMIN_ROLE_IN_FOLDER;

              // Leaving out one of these lines still compiles and leaves the field usable in code,
              // but FindErrorByCode would then return null for that number, with no warning at
              // build time.
              yield return DOCUMENT_NOT_FOUND;
              yield return DOCUMENT_FORMAT_ERROR;
              yield return DOCUMENT_SUBMIT_FAILED;
              yield return DOCUMENT_ALREADY_UPLOADED;
              yield return DOCUMENT_ALREADY_SUBMITED;
              yield return DOCUMENT_ALREADY_SEALED;
              yield return DOCUMENT_UPLOAD_FAILED;
              yield return MISSING_GUID_LIST;
              yield return DOCUMENT_NAME_ALREADY_EXISTS;
              yield return DOCUMENT_NOT_IN_A_ROOM;
              yield return DOCUMENT_NOT_IN_A_CORRECT_ROOM;
              yield return DOCUMENT_NOT_IN_FOLDER;
              yield return NO_DOCUMENTS_SPECIFIED_SDS;
              yield return DOCUMENT_IS_IN_A_ROOM;
              yield return NO_ELIGBLE_DOCUMENT_FOUND;
              yield return OPERATION_CANT_BE_DONE_FOR_DOCUMENT;
              yield return SEALED_DOCUMENT_NOT_EXIST;
              yield return CANT_UPDATE_DOCUMENT_WITH_OTHER_SEALED;
              yield return DOCUMENT_CANNOT_BE_RESTORED;
              yield return DOCUMENT_HAS_BEEN_PERMANENTLY_DELETED;
              yield return DOCUMENT_ALREADY_DELETED;
              yield return CANT_SEND_NOT_SUPPORTED_DOCUMENT;
              yield return SEALED_WITH_NOT_EXISTING_KEY;
              yield return DOCUMENT_ALREADY_EXISTS_UNSEALED;
              yield return CHUNK_NOT_FOUND;
              yield return CHUNKS_ARE_INCONSISTENT;
              yield return DOCUMENT_NOT_READY;
              yield return DOCUMENT_IS_EMPTY;
              yield return INVALID_DOCUMENT_SHARING;
              yield return NO_DOCUMENTS_IN_ZIP_OUTPUT;
              yield return DOCUMENTS_NOT_FOUND;
              yield return DOCUMENT_CONTENT_DOES_NOT_EXIST;
              yield return RECIPIENTS_DOMAIN_WITH_NON_USER_RECIPIENT;
              yield return DOCUMENT_FILE_NAME_MISSING;
              yield return DOCUMENT_VERSION_CONFLICTED;
              yield return DOCUMENT_WAS_NOT_CONVERTED;
              yield return DOCUMENT_VIEWER_DATA_SIGN_ERROR;
              yield return DOCUMENT_NAME_EXISTS_IN_RECYCLE;
              yield return DOCUMENT_CONVERSION_ERROR;
              yield return DOCUMENT_CANNOT_BE_PROTECTED_BY_POLICY;
              yield return INVALID_ENCRYPTED_DOCUMENT_INFO;
              yield return INVALID_VIEWER_DOCUMENT_KEY;
              yield return DOCUMENT_STILL_UPLOADING;
              yield return CANNOT_GENERATE_LICENSE;
              yield return DOCUMENT_TYPE_IS_NOT_SUPPORTED_FOR_THIS_OPERATION;
              yield return CANNOT_CHANGE_OWNER_PERMISSIONS_TO_DOCUMENT;
              yield return FILE_SIZE_IS_LARGER_THAN_SYNC_POLICY;
              yield return DOCUMENT_EXTENSION_IN_BLACK_LIST_SYNC_POLICY;
              yield return DOCUMENT_EXTENSION_IS_NOT_IN_WHITE_LIST_SYNC_POLICY;
              yield return DOCUMENT_IS_LOCKED;
              yield return DOCUMENT_IS_NOT_LOCKED;
              yield return DOCUMENT_IS_LOCKED_BY_ANOTHER_USER;
              yield return CANNOT_CREATE_NEW_DOCUMENT;
              yield return CANNOT_DOWNLOAD_NEW_DOCUMENT;
              yield return DOCUMENT_SIZE_TOO_LARGE;

              // While codes stay distinct, order here does not change what a lookup returns. It
              // matters only to callers that read Values directly, for example to list every
              // error.
              yield return USER_NOT_ROOM_ADMIN;
              yield return ROOM_NOT_FOUND;
              yield return USER_NOT_OWNER;
              yield return USER_NOT_ROOM_ADMIN_OR_OWNER;
              yield return FOLDER_NOT_FOUND;
              yield return BAD_FOLDER_NAME;
              yield return TAG_NOT_FOUND;
              yield return USER_NOT_ROOM_UPLOADER;
              yield return CANT_ADD_ENTITY_TO_ROOM;
              yield return FORBIDDEN_ENTITY_TYPE_IN_VDR;
              yield return ENTITY_ALREADY_IN_ROOM;
              yield return ENTITY_ALREADY_MANAGER_IN_ROOM;
              yield return DOCUMENTS_OR_FOLDERS_REQUIRED;
              yield return GROUP_NAME_ALREADY_EXIST;
              yield return ROOM_NAME_ALREADY_EXIST;
              yield return ROOM_CREATOR_NOT_SUPER_ADMIN;
              yield return FOLDER_NAME_ALREADY_EXISTS_IN_ROOM;
              yield return NO_PERMISSIONS_FOR_EMPTY_FOLDER;
              yield return DISTRIBUTION_LIST_NAME_ALREADY_EXIST;
              yield return FORBIDDEN_ENTITY_TYPE_IN_VDR_GROUP;
              yield return GROUPS_CANNOT_BE_ADMINS_IN_VDR;
              yield return NO_DOWNLOADING_EMPTY_FOLDER;
              yield return ENTITY_MUST_BE_VISITOR_IN_VDR;
              yield return CANT_DELETE_ROOM_ROOT_FOLDER;
              yield return CANT_REMOVE_LAST_ADMIN;
              yield return USER_NOT_FOUND_IN_ROOM;
              yield return NO_DOCUMENTS_SPECIFIED_VDR;
              yield return NO_VALID_DOCUMENTS_SPECIFIED_VDR;
              yield return CANT_RENAME_ROOM_ROOT_FOLDER;
              yield return ONLY_VISITORS_CAN_BE_ADDED_TO_SYNC;
              yield return USER_NEITHER_ROOM_ADMIN_NOR_OWNER_OF_DOCUMENT;
              yield return NO_RECIPIENTS_FOR_INVITE;
              yield return ROOM_NAME_ALREADY_EXIST_IN_RECYCLE_BIN;
              yield return FOLDERS_NOT_FOUND;
              yield return FOLDER_NOT_IN_CORRECT_ROOM;
              yield return USER_NOT_ROOM_OWNER_FOR_UPDATING_PERSONAL;
              yield return USER_MUST_BE_ADMIN_IN_PERSONAL_ROOM;
              yield return CANNOT_REMOVE_ADMIN_OF_PERSONAL_ROOM;
              yield return ROOM_NOT_SPECIFIED_EXTERNAL_REPOSITORY;
              yield return USER_MUST_BE_ADMIN_DELETE_PERSONAL_ROOM;
              yield return DESTINATION_FOLDER_IS_A_SUB_FOLDER_OF_THE_SOURCE_FOLDER;
              yield return NO_TAGS_SPECIFIED;
              yield return CANNOT_SHARE_MYDOX_ROOM;
              yield return CANNOT_EDIT_EXTERNAL_ROOM;
              yield return USER_MUST_BE_ADMIN_RENAME_PERSONAL_ROOM;
              yield return ROOM_EXCEEDING_DOCUMENTS_NUMBER;
              yield return PERSONAL_ROOM_ALREADY_EXIST;

              // A new constant in the 400 to 470 range needs its own line here. Putting it at its
              // declaration position keeps the mirror readable; the position has no effect on
              // lookups.
              yield return LOGIN_FAILED;
              yield return LOGOUT_FAILED;
              yield return USER_ALREADY_EXIST;
              yield return USER_DOES_NOT_BELONG_TO_ANY_ORGANIZATION;
              yield return USER_NOT_CAPABLE_IN_ORGANIZATION;
              yield return USER_NOT_EXIST;
              yield return ALIAS_ALREADY_ASSIGNED;
              yield return ALIAS_NOT_ASSIGNED;
              yield return CANT_DELETE_MAIN_EMAIL_AS_ALIAS;
              yield return DUPLICATE_ALIAS_SPECIFIED;
              yield return TAG_VALUE_ALREADY_EXISTS;
              yield return DISTRIBUTION_LIST_NAME_IS_NOT_VALID;
              yield return TARGET_USER_IN_REMOVED_LIST;
              yield return ROOM_WAS_NOT_DELETED;
              yield return CANNOT_USE_ALIAS_FOR_ACTION;
              yield return CURRENT_USER_IN_REMOVED_LIST;
              yield return INVALID_TAG_VALUE_FOR_TYPE;
              yield return DOMAIN_NOT_FOUND;
              yield return MAX_NUM_OF_DOCS_EXCEEDED_FOR_TAG;
              yield return USER_DENIED_IN_ORGANIZATION;
              yield return USER_NOT_IN_ORGANIZATION;
              yield return USER_ALREADY_IN_ORGANIZATION;
              yield return USER_ALREADY_HAS_ROLE;
              yield return USER_DOESNT_HAVE_ROLE;
              yield return NOT_ASSIGNABLE_ROLE;
              yield return NOT_REMOVABLE_ROLE;
              yield return WATERMARK_IN_LOCATION_ALREADY_EXISTS;
              yield return WATERMARK_HAS_NO_LINES;
              yield return PERMITTED_ENTITY_CANT_BE_SENDER_IN_TWO_ORGS;
              yield return PERMITTED_ENTITY_NOT_IN_ORGANIZATION;
              yield return CANT_REMOVE_LAST_ADMIN_IN_ORGANIZATION;
              yield return CANNOT_ASSIGN_MANAGEMENT_ROLES_TO_DOMAINS;
              yield return CANNOT_REMOVE_PERMITTED_ENTITY_DERIVED_ROLE;
              yield return CANNOT_REMOVE_ADMIN_ROLE;
              yield return CANNOT_ADD_ADMIN_ROLE;
              yield return DOMAIN_ALREADY_EXISTS;
              yield return PERMITTED_ENTITY_CANNOT_BE_ADMIN_IN_TWO_ORGS;
              yield return NON_CONSISTENT_ORG_POLICY;
              yield return ROLES_NOT_ASSIGNABLE_IN_ORG;
              yield return ORGANIZATION_LICENSE_EXPIRED;
              yield return CANT_SET_TO_DEFAULT_SUBDOMAIN;
              yield return CUSTOMIZATION_TOO_LONG;
              yield return SUBDOMAIN_ALREADY_IN_USE;
              yield return RMS_ENROLLMENT_FAILED;
              yield return DALMEDEX_PERSONAL_ORGANIZATION_ALREADY_EXISTS;
              yield return USER_CANNOT_BLACKLIST_HIMSELF;
              yield return USER_EXIST_WITH_OTHER_EMAIL;
              yield return DISTRIBUTION_LIST_NOT_FOUND;
              yield return NO_SUCH_ORGANIZATION;
              yield return ORGANIZATION_MUST_HAVE_SUBDOMAIN;
              yield return CANT_STORE_LOGO;
              yield return ROOM_GROUP_CANT_BE_MEMBER_OF_GROUP;
              yield return NO_LOOPS_ALLOWED_IN_DISTRIBUTIONLIST;
              yield return LOGO_CONTENT_MISSING;
              yield return LOGO_BAD_CONTENT;
              yield return ONLY_USERS_CAN_MANAGE_GROUPS;
              yield return CANT_SET_MANAGER_TO_ADMIN_GROUP;
              yield return INVALID_WORKSPACE_TYPE;
              yield return MARK_OPERATION_NOT_EXIST;

              // From here to the end, every yielded code is at least 500, so no later entry can
              // collide with the three-digit codes above.
              yield return FILTER_SCOPE_NOT_APPLICABLE;
              yield return SEARCH_INVALID;
              yield return TAG_NAME_NOT_FOUND;
              yield return MORE_THAN_ONE_ROOM_FOR_FOLDER_SEARCH;
              yield return NO_ROOM_FOR_FOLDER_SEARCH;
              yield return CANNOT_SEARCH_IN_INTERNAL_AND_EXTERNAL_ROOMS;
              yield return SEARCH_SERVER_ERROR;
              yield return DOCUMENT_TOO_LARGE_FOR_INDEX;

              // For these three, code that switches to the aggregated form gets a real name for
              // 600 and 602 but the empty default for 601.
              yield return CANNOT_FIND_DOCUMENT_ANNOTATED_VERSION;
              yield return PRILI_FAILED;
              yield return INVALID_ANNOTATION_SHARING;

              yield return CANT_OPEN_CSV_STREAM;
              yield return INCORRECT_NUM_OF_COLUMNS_IN_CSV_STREAM;
              yield return EMPTY_CSV_STREAM;
              yield return MALFORMED_ROW_IN_CSV_STREAM;
              yield return DUPLICATION_IN_CSV_STREAM;
              yield return ERROR_WRITING_CSV_STREAM;
              yield return TOO_MANY_FILES_FOR_DOWNLOAD;
              yield return TOO_MANY_FILES_FOR_DOWNLOAD_WITH_WATERMARK;

              // No entry holds 722 or 725 to 729, so FindErrorByCode returns null for them even
              // though the neighbouring codes resolve.
              yield return REPORT_FILTER_INVALID;
              yield return REPORT_FILTER_NOT_FOUND;
              yield return REPORT_FILTER_EMPTY_NOT_ALLOWED;
              yield return REPORT_FILTER_NOT_ALLOWED_FILTER;
              yield return USER_DOES_NOT_HAVE_NOTIFICATION;

              // Statuses differ entry by entry in this group, so a caller reads the status from
              // the returned object rather than deriving it from a code in the 750s.
              yield return CHANGE_PASSWORD_BAD_OLD_PASSWORD;
              yield return CHANGE_PASSWORD_FAILED;
              yield return ANSWER_TOO_LONG;
              yield return INVALID_USERNAME;
              yield return OAUTH_CLIENT_DETAILS_ALREADY_EXISTS;
              yield return OAUTH_CLIENT_NOT_EXISTS;

              yield return CANNOT_FIND_DOCUMENT_VERSION;
              yield return DOCUMENT_VERSION_NOT_CURRENT;

              yield return SHARING_NOT_ALLOWED_BY_ORGANIZATION_POLICY;
              yield return SHARING_VALIDATION_NOT_ALLOWED_FOR_LIMITED_ACCESS_TO_DOC_USERS;

              // With 852 and 853, the 850 run is complete; lookups of 854 to 899 return null.
              yield return SIMPLE_SHARING_NOT_ALLOWED_BY_POLICY;
              yield return SIMPLE_SHARING_DOCUMENT_MUST_HAVE_DOWNLOAD_ORIGINAL_PERMISSION;

              yield return ACTIVE_DIRECTORY_GROUP_NOT_FOUND;
              yield return NO_ACTIVE_DIRECTORIES_AVAILABLE_FOR_USER;
              yield return ACTIVE_DIRECTORY_NOT_FOUND;
              yield return ACTIVE_DIRECTORY_CONNECTION_ERROR;
              yield return ACTIVE_DIRECTORY_BASE_DN_ERROR;
              yield return ACTIVE_DIRECTORY_AUTHENTICATION_ERROR;
              yield return ACTIVE_DIRECTORY_BASE_DN_SAME_BRANCH_ERROR;
              yield return INVALID_ACTIVE_DIRECTORY_GROUP_TYPE_FOR_ACTION;

              yield return STORAGE_ACCESS_ERROR;
              yield return DOCUMENT_STORAGE_LOCATION_ALREADY_EXISTS;
              yield return CANT_SET_TWO_DEFAULT_STORAGE_LOCATION;
              yield return DOCUMENT_STORAGE_LOCATION_NOT_EXISTS;

              // After these three, every remaining yielded code has five digits.
              yield return EXTERNAL_REPOSITORY_NOT_CONFIGURED_IN_ORGANIZATION;
              yield return EXTERNAL_REPOSITORY_NOT_DEFINED_IN_ORGANIZATION;
              yield return SERVICE_CONNECTION_ERROR;

              // A caller that enumerates Values sees 10056 immediately followed by 10000 on the
              // next section's first line.
              yield return SAML_IDP_NOT_FOUND;
              yield return SUBDOMAIN_NOT_FOUND;
              yield return IDP_DATA_IS_EMPTY;
              yield return IDP_UPLOAD_FAILED;
              yield return NO_PROVIDER_FOR_SUBDOMAIN;
              yield return SAML_IDP_ID_ALREADY_EXISTS;
              yield return SAML_SETTINGS_NOT_FOUND;

              // Together with the EXTERNAL_REPOSITORY_ lines after the comment below, every number
              // from 10000 to 10023 resolves to exactly one yielded entry.
              yield return SHARE_POINT_UNEXPECTED_ERROR;
              yield return SHARE_POINT_CREDENTIALS_NOT_LOADED;
              yield return SHARE_POINT_USER_NOT_FOUND;
              yield return SHARE_POINT_ACTION_NOT_ALLOWED;
              yield return SHARE_POINT_FILE_CHECKED_OUT;
              yield return SHARE_POINT_NO_MAJOR_VERSIONS_FOUND;
              yield return SHARE_POINT_INVALID_OPERATION_IN_ROOM;
              yield return SHARE_POINT_VALIDATION_FAILED_FOR_SITE_COLLECTION;
              yield return SHARE_POINT_VALIDATION_FAILED_FOR_DALMEDEX_SITE;
              yield return SHARE_POINT_URL_NOT_CONFIGURED;
              yield return SHARE_POINT_V30_UNEXPECTED_ERROR;
              yield return SHARE_POINT_ONLINE_UNEXPECTED_ERROR;
              yield return SHARE_POINT_V30_TIMEOUT_ERROR;
              yield return SHARE_POINT_ONLINE_TIMEOUT_ERROR;
              yield return SHARE_POINT_PROTECTOR_SEAL_ERROR;
              yield return SHARE_POINT_PROTECTOR_PUSH_DOCUMENT_ERROR;
              yield return SHARE_POINT_V20_TIMEOUT_ERROR;
              yield return SHARE_POINT_TIMEOUT_ERROR;
              yield return SHARE_POINT_ONLINE_URL_NOT_CONFIGURED;
              // The external-repository entries that repeat a SharePoint code (10011, 10013 and
              // 10021) are left out, so those codes keep resolving to the SharePoint entries.
              yield return EXTERNAL_REPOSITORY_ROOM_NOT_IN_SYNC_ERROR_MODE;
              // With the line above, these cover 10014 to 10016 and 10022 to 10023, the
              // EXTERNAL_REPOSITORY_ codes that no SHARE_POINT_ entry uses.
              yield return EXTERNAL_REPOSITORY_ALREADY_EXISTS;
              yield return EXTERNAL_REPOSITORY_NOT_EXIST;
              yield return EXTERNAL_REPOSITORY_INVALID_CREDENTIALS;
              yield return EXTERNAL_REPOSITORY_DELETE_ERROR;

              // The yielded codes jump from 10115 to 10150 inside this group; lookups of 10116 to
              // 10149 return null.
              yield return ORGANIZATION_ALREADY_EXIST;
              yield return ORGANIZATION_NOT_FOUND;
              yield return ORGANIZATION_NAME_EXIST;
              yield return PLAN_NOT_FOUND;
              yield return CANNOT_REMOVE_ALL_IAPP_USERS;
              yield return IDENTITY_PROVIDER_NOT_FOUND;
              yield return INVALID_IDENTITY_PROVIDER_TYPE;
              yield return IDENTITY_PROVIDER_USED_BY_ORGS;
              yield return IDENTITY_PROVIDER_USED_IN_MULTI;
              yield return IAPP_USER_ALREADY_EXIST;
              yield return BB_EID_IDP_NOT_FOUND_FOR_ORG;
              yield return IDENTITY_PROVIDER_ALREADY_EXISTS;
              yield return IDENTITY_PROVIDER_SYSTEM_ACCOUNT_NOT_IN_ORGANIZATION;
              yield return ISSUER_NOT_FOUND;
              yield return IDENTITY_PROVIDER_NOT_FOUND_BY_AUTHENTICATION_METHOD;
              yield return IDENTITY_PROVIDER_NOT_FOUND_FOR_ORG;
              yield return INVALID_PASSWORD;
              yield return INVALID_CREDENTIALS;
              yield return CHANGE_PASSWORD_INVALID_PASSWORD;
              yield return PASSWORD_CANNOT_BE_USED;
              yield return PASSWORD_IS_TOO_LONG;
              yield return PASSWORD_IS_TOO_SHORT;
              yield return PASSWORD_TOO_FEW_UPPERS;
              yield return PASSWORD_TOO_FEW_LOWERS;
              yield return PASSWORD_TOO_FEW_NUMERICS;
              yield return PASSWORD_TOO_FEW_SPECIAL_SYMBOLS;
              yield return USER_NAME_PASSWORD_SETTINGS_NOT_CONFIGURED;
              yield return SECRET_ANSWER_IS_TOO_SHORT;
              yield return INVALID_SECRET_ANSWER;
              yield return AMOUNT_OF_PASSWORD_CHANGES_RESTRICTED;
              yield return PASSWORD_RESTRICTED_BY_HISTORY_SETTINGS;

              yield return REJECTED_BY_DLP;
              yield return DLP_NOT_CONFIGURED_FOR_ORGANIZATION;
              yield return DLP_VALIDATION_REQUIRED;
              yield return PROTECTOR_RULES_USE_DLP;
              yield return PROTECT_ANYWHERE_RULE_CANNOT_BE_REMOVED;
              yield return PROTECT_ANYWHERE_NOT_APPLICABLE_FOR_EXTERNAL_REPOSITORY;
              yield return PROTECT_ANYWHERE_WHITE_LISTED_USERS_REQUIRED;

              yield return CIFS_UNEXPECTED_ERROR;
              yield return CIFS_USER_NOT_FOUND;
              yield return CIFS_ACTION_NOT_ALLOWED;
              yield return CIFS_ROOM_NOT_INITIALLY_SYNCED_BY_UNKNOWN_ERROR;
              yield return CIFS_ROOM_IS_STILL_INITIALLY_SYNCING;
              yield return CIFS_EMPTY_CREDENTIALS;
              yield return CIFS_VALIDATION_FAILED_FOR_DALMEDEX_SITE;
              yield return CIFS_USED_BY_ANOTHER_PROCESS;
              yield return CIFS_TIMEOUT_ERROR;

              yield return GOOGLE_DRIVE_UNEXPECTED_ERROR;
              yield return GOOGLE_DRIVE_INSUFFICIENT_PRIVILEGES;
              yield return GOOGLE_DRIVE_INVALID_TOKEN;
              yield return GOOGLE_DRIVE_ROOM_NOT_ALLOWED_BY_POLICY;
              yield return GOOGLE_DRIVE_FOLDER_ALREADY_EXISTS;
              yield return GOOGLE_DRIVE_CANNOT_UPLOAD_DOCUMENT;
              yield return GOOGLE_DRIVE_CANNOT_DELETE_FOLDER;
              yield return GOOGLE_DRIVE_CANNOT_DELETE_FILE;
              yield return GOOGLE_DRIVE_CANNOT_CREATE_FOLDER;
              yield return GOOGLE_DRIVE_CANNOT_CREATE_FILE;
              yield return GOOGLE_DRIVE_CANNOT_UPDATE_FOLDER;
              yield return GOOGLE_DRIVE_CANNOT_UPDATE_FILE;
              yield return GOOGLE_DRIVE_CANNOT_RETRIEVE_ACCESS_TOKEN;
              yield return GOOGLE_DRIVE_INITIAL_SYNC_UNKNOWN_ERROR;
              yield return GOOGLE_DRIVE_ROOM_STILL_SYNCING;
              yield return GOOGLE_DRIVE_ROOM_ALREADY_SYNCED;
              yield return GOOGLE_DRIVE_ROOM_NOT_IN_SYNC_ERROR_MODE;
              yield return GOOGLE_DRIVE_CONNECTOR_NOT_CONFIGURED_IN_ORGANIZATION;
              yield return GOOGLE_DRIVE_UNAUTHORIZED_ERROR;
              yield return GOOGLE_DRIVE_RATE_LIMIT_EXCEEDED;

              // These codes, 10500 to 10505, do not overlap the EXTERNAL_REPOSITORY_ lines above,
              // so both sets resolve by number.
              yield return EXTERNAL_REPOSITORY_NOT_CONFIGURED;
              yield return EXTERNAL_REPOSITORY_UNEXPECTED_ERROR;
              yield return EXTERNAL_REPOSITORY_NOT_IN_CACHE;
              yield return EXTERNAL_REPOSITORY_INVALID_PARAMETER_CONFIGURED;
              yield return MULTIPLE_EXTERNAL_REPOSITORIES_FOR_THE_SAME_TYPE;
              yield return CONFIGURING_AN_EXTERNAL_CONNECTOR_IS_NOT_ALLOWED;

              yield return TRANSIENT_WORKSPACE_UNEXPECTED_ERROR;
              yield return TRANSIENT_WORKSPACE_CREDENTIALS_NOT_LOADED;
              yield return TRANSIENT_WORKSPACE_USER_NOT_FOUND;
              yield return TRANSIENT_WORKSPACE_ACTION_NOT_ALLOWED;
              yield return TRANSIENT_WORKSPACE_INVALID_OPERATION_IN_ROOM;
              yield return TRANSIENT_WORKSPACE_VALIDATION_FAILED_FOR_SITE_COLLECTION;
              yield return TRANSIENT_WORKSPACE_URL_NOT_CONFIGURED;
              yield return TRANSIENT_WORKSPACE_TIMEOUT_ERROR;
              yield return TRANSIENT_WORKSPACE_INVALID_PATH;
              yield return TRANSIENT_FOLDER_NAME_ALREADY_EXISTS;
              yield return TRANSIENT_WORKSPACE_CREDENTIALS_ALREADY_EXISTS;
              yield return ACTION_NOT_ALLOWED_FOR_NON_TRANSIENT_WORKSPACE;
              yield return TRANSIENT_WORKSPACE_MISSING_CREDENTIALS;
              yield return CONFIGURING_KCD_FOR_SHAREPOINT_ONLINE_OR_ONEDRIVE_IS_NOT_ALLOWED;
              yield return REPOSITORY_NAME_ALREADY_EXISTS;

              yield return ONE_DRIVE_WORKSPACE_UNEXPECTED_ERROR;
              yield return ONE_DRIVE_WORKSPACE_ACTION_NOT_ALLOWED;
              yield return ONE_DRIVE_WORKSPACE_VALIDATION_FAILED_FOR_SITE_COLLECTION;
              yield return ONE_DRIVE_WORKSPACE_TIMEOUT_ERROR;
              yield return ONE_DRIVE_WORKSPACE_INVALID_PATH;
              yield return ONE_DRIVE_WORKSPACE_NAME_ALREADY_EXISTS;
              yield return ONE_DRIVE_URL_NOT_CONFIGURED;

              yield return USER_DOES_NOT_EXISTS;
              yield return USER_IS_LOCKED;
              yield return CLIENT_VALIDATION_FAILED;
              yield return CODE_REFRESH_FAILED;
              yield return LINK_HAS_EXPIRED;
              yield return INCORRECT_ANSWER;
              yield return CHANGE_PASSWORD_EXPIRED;
              yield return CHANGE_PASSWORD_NEW_PASSWORD_SAME_AS_OLD_PASSWORD;
              yield return USER_GOT_LOCKED;
              yield return AUTHENTICATION_METHOD_DOES_NOT_MATCH_SUBDOMAIN;

              yield return TIER_NOT_FOUND;
              yield return LICENSE_EXPIRED;
              yield return TIER_NAME_ALREADY_EXIST;
              yield return CANNOT_MANIPULATE_TIER_IN_USE;

              yield return FILE_TYPE_CANNOT_BE_IN_BOTH_WHITE_LIST_AND_BLACK_LIST;

              yield return BES_CONFIGURATION_NOT_FOUND;
              yield return BES_INTERNAL_ERROR;

              // The three runs 13000, 13100 to 13102 and 13200 to 13210 are listed together as one
              // section, matching their single field block.
              yield return UNSAFE_HTML_CHARACTERS;
              yield return CANT_SET_ADMIN_EXCEPT_ADMINISTRATORS_GROUP;
              yield return CANT_REMOVE_ADMINISTRATORS_GROUP;
              yield return PERMITTED_ENTITY_ALREADY_IN_ROOM;
              yield return TIER_NOT_ENABLED_FOR_ORG_POLICY;
              yield return WORKSPACE_ROLE_NAME_ALREADY_EXISTS_IN_ORGANIZATION;
              yield return WORKSPACE_ROLE_NOT_FOUND;
              yield return WORKSPACE_ROLE_TO_DELETE_ACTIVE_IN_ORGANIZATION;
              yield return WORKSPACE_ROLE_CAPABILITIES_ARE_INCONSISTENT;
              yield return CAPABILITY_IS_NOT_ASSIGNABLE_TO_WORKSPACE_ROLE;
              yield return WORKSPACE_ROLE_NAME_NOT_FOUND;
              yield return WORKSPACE_ROLE_ACRONYM_ALREADY_EXISTS_IN_ORGANIZATION;
              yield return DOCUSIGN_ACCOUNT_MISSING;
              yield return DOCUSIGN_ENABLE_IS_REQUIRED;
              yield return COMMENTS_DEFAULT_VALUE_CANT_BE_TRUE_WHEN_COMMENTS_DISABLE;

              yield return CANNOT_ADD_USER_WITH_NO_ACCESS_TO_FOLDER;

              yield return CANNOT_ENABLE_WOPI_FOR_ORGANIZATION;
              yield return INVALID_FILE_TYPE_FOR_WOPI;

              yield return URL_DOES_NOT_EXIST;

              yield return CANNOT_CREATE_NEW_COMMENT;
              yield return INVALID_COMMENT_FORMAT;
              yield return CANNOT_ENCRYPT_COMMENT_DATA;
              yield return CANNOT_DECRYPT_COMMENT_DATA;
              yield return FAILED_TO_ADD_MENTION_USER_TO_COMMENT;
              yield return FAILED_TO_DELETE_COMMENT;
              yield return NO_COMMENTS_EXIST;
              yield return ONLY_ONE_COMMENT_HIERARCHY_ALLOWED;
              yield return CANT_SET_COMMENTS_PERMISSION;
              yield return FAILED_TO_REGISTER_USER_FOR_PUSH_NOTIFICATIONS;

              yield return DOCU_SIGN_CALL_FAILED;
              yield return DOCUSIGN_INVALID_CREDENTIALS;
              yield return DOCUSIGN_CREDENTIALS_NOT_SET;

              // The final element and the highest code, 17003; a lookup for it compares every
              // other entry before reaching this one.
              yield return DOCUSIGN_INVALID_NOTIFICATION;
            }
        }

        /// <summary>
        /// Maps an error number to its shared descriptor by a linear scan over Values. It returns
        /// null when no yielded entry has that code, for example 209, 0 or any negative number, so
        /// callers must check the result before reading its properties. The returned object is the
        /// field instance itself, not a copy.
        /// </summary>
        public static ApiErrors FindErrorByCode(int errorCode)
        {
            // ToList runs the Values iterator to the end and copies every descriptor reference
            // into a new list on each call, so the work grows with the size of the catalogue
            // whatever code is asked for.
            var errors = Values.ToList();
            // Stays null unless some entry matches; that null is what a caller gets for an unknown
            // code.
            ApiErrors response = null;
            // The loop has no break, so every entry is visited. For code 100 the match is the
            // first element, yet all remaining entries are still compared.
            foreach (var apiError in errors)
            {
                // Exact integer equality on code only; status and message names play no part.
                // FindErrorByCode(403) returns USER_DOES_NOT_BELONG_TO_ANY_ORGANIZATION, whose
                // status is 400, not an entry whose status is 403.
                if (errorCode == apiError.code)
                {
                    // Overwritten on each later match, so if two yielded entries ever shared a
                    // code, the one listed later in Values would win. Yielding an
                    // EXTERNAL_REPOSITORY_ entry after its SHARE_POINT_ twin would therefore
                    // change what that code resolves to.
                    response = apiError;
                }
            }
            // Null for an unmatched code, otherwise the last matching entry in Values order.
            return response;
        }
    }
}
