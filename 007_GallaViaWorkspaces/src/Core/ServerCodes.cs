/*
 * Holds numeric status and error codes as named integer constants, grouped into bands: 1xx for
 * parameters and authentication, 3xx for documents, rooms and folders, 400 to 500 mostly matching
 * HTTP status numbers, 6xx for annotated versions and conversion, and blocks from 10000 upward for
 * external storage, data-loss prevention, locking and sharing. Because they are const, their
 * values are copied into compiled code that uses them, so changing one means rebuilding that code.
 */
namespace GallaVia.Workspaces.Core
{
    /// <summary>
    /// Holds no instance state; the codes are read through the class name, for example
    /// ServerCodes.NOT_FOUND.
    /// </summary>
    public class ServerCodes
    {
        public const int INVALID_PARAMETER = 103;
        public const int NO_PERMISSIONS = 104;
        /// <summary>
        /// STATUS_UNAUTHORIZED (120) and UNAUTHORIZED (401) are separate values, so a check against
        /// one doesn't match the other.
        /// </summary>
        public const int STATUS_UNAUTHORIZED = 120;
        public const int INVALID_TOKEN = 130;

        public const int DOCUMENT_DOESNT_EXIST = 300;
        public const int DOCUMENT_FORMAT_ERROR = 301;
        public const int ALREADY_UPLOADED = 303;
        public const int DOCUMENT_ALREADY_SEALED = 305;
        public const int DOCUMENT_NAME_ALREADY_EXISTS = 308;
        public const int DOCUMENT_NOT_IN_A_CORRECT_ROOM = 310;
        public const int SEALED_DOCUMENT_NOT_EXIST = 316;
        public const int CANT_UPDATE_DOCUMENT_WITH_OTHER_SEALED = 317;
        public const int DOCUMENT_HAS_BEEN_PERMANENTLY_DELETED = 319;
        public const int DOC_ALREADY_DELETED = 320;
        public const int NO_SECURE_TRANSFER_ALLOWED = 321;
        public const int SEALED_WITH_NOT_EXISTING_KEY = 322;
        public const int ALREADY_EXISTS_UNSEALED = 323;
        public const int CONTENT_IS_EMPTY = 328;
        public const int RECIPIENT_IS_DISTRIBUTION_LIST = 333;
        public const int VERSION_CONFLICT = 335;
        public const int USER_NOT_ROOM_ADMIN = 350;

        public const int ROOM_DOESNT_EXIST = 351;

        public const int FOLDER_NOT_FOUND = 354;
        public const int FOLDER_ALREADY_EXISTS = 366;

        /// <summary>
        /// These equal the standard HTTP status numbers, except EXPIRED_SERVER_LICENSE (439), which
        /// has no standard HTTP meaning.
        /// </summary>
        public const int BAD_REQUEST = 400;
        public const int UNAUTHORIZED = 401;
        public const int FORBIDDEN = 403;
        public const int NOT_FOUND = 404;
        public const int METHOD_NOT_ALLOWED = 405;
        public const int UNSUPPORTED_MEDIA_TYPE = 415;
        public const int EXPIRED_SERVER_LICENSE = 439;
        public const int INTERNAL_SERVER_ERROR = 500;

        public const int CANNOT_FIND_DOCUMENT_ANNOTATED_VERSION = 600;

        public const int PRILI_CONVERSION_FAILED = 601;

        /// <summary>
        /// Codes in this block run consecutively from 10000 to 10005.
        /// </summary>
        public const int SHAREPOINT_UNEXPECTED_ERROR = 10000;
        public const int SHAREPOINT_CREADETIALS_NOT_LOADED = 10001;
        public const int SHAREPOINT_USER_NOT_FOUND = 10002;
        public const int SHAREPOINT_USER_DONT_HAVE_PERMISSIONS = 10003;
        public const int SHAREPOINT_FILE_IS_CHECKED_OUT = 10004;
        public const int SHAREPOINT_NO_MAJOR_FILE_VERSION = 10005;

        public const int REJECTED_BY_DLP = 10200;    // DLP service has rejected moving document to cloud connector

        public const int INSUFFICIENT_PRIVILEGES_ON_CLOUD_CONNECTOR = 10402;
        public const int NO_CLOUD_UPLOAD_PERMISSIONS = 10405;

        public const int CIFS_UNEXPECTED_ERROR = 10300;
        public const int CIFS_USER_NOT_FOUND = 10301;
        public const int CIFS_USER_DONT_HAVE_PERMISSIONS = 10302;
        public const int CIFS_USED_BY_ANOTHER_PROCESS = 10307;
        public const int CIFS_INVALID_PATH = 10608;

        /// <summary>
        /// The locked and unlocked states use adjacent values, 13350 and 13351.
        /// </summary>
        public const int DOCUMENT_IS_LOCKED = 13350;
        public const int DOCUMENT_IS_UNLOCKED = 13351;

        public const int CANNOT_SHARE_TO_NON_INTERNAL_DOMAIN = 21000;
    }
}
