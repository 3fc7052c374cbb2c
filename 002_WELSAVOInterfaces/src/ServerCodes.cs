/*
 * Integer error codes as the server sends them. ServerException.ServerCode holds one after a JSON
 * error is parsed, and the CIFS exceptions return three of them as their Code.
 */
namespace WELSAVO.Interfaces
{
    public class ServerCodes
    {
        public const int DOCUMENT_DOESNT_EXIST = 300;
        public const int STATUS_UNAUTHORIZED = 120;
        public const int ALREADY_UPLOADED = 303;
        public const int DOCUMENT_NAME_ALREADY_EXISTS = 308;
        public const int USER_NOT_ROOM_ADMIN = 350;
        public const int ROOM_DOESNT_EXIST = 351;
        public const int DOCUMENT_NOT_IN_A_CORRECT_ROOM = 310;
        public const int DOC_ALREADY_DELETED = 320;
        public const int NO_SECURE_TRANSFER_ALLOWED = 321;
        public const int SEALED_WITH_NOT_EXISTING_KEY = 322;
        public const int ALREADY_EXISTS_UNSEALED = 323;
        public const int CONTENT_IS_EMPTY = 328;
        public const int FOLDER_NOT_FOUND = 354;
        public const int FOLDER_ALREADY_EXISTS = 366;
        public const int PRILI_CONVERSION_FAILED = 601;
        /// <summary>
        /// The codes from 10000 up fall into blocks by name prefix, e.g. 10000–10005 for SharePoint
        /// and 10300–10307 for CIFS.
        /// </summary>
        public const int SHAREPOINT_UNEXPECTED_ERROR = 10000;
        public const int SHAREPOINT_CREADETIALS_NOT_LOADED = 10001;
        public const int SHAREPOINT_USER_NOT_FOUND = 10002;
        public const int SHAREPOINT_USER_DONT_HAVE_PERMISSIONS = 10003;
        public const int SHAREPOINT_FILE_IS_CHECKED_OUT = 10004;
        public const int SHAREPOINT_NO_MAJOR_FILE_VERSION = 10005;
        public const int REJECTED_BY_DLP = 10200;
        public const int INSUFFICIENT_PRIVILEGES_ON_CLOUD_CONNECTOR = 10402;
        public const int NO_CLOUD_UPLOAD_PERMISSIONS = 10405;
        public const int CIFS_UNEXPECTED_ERROR = 10300;
        public const int CIFS_USER_NOT_FOUND = 10301;
        public const int CIFS_USER_DONT_HAVE_PERMISSIONS = 10302;
        public const int CIFS_USED_BY_ANOTHER_PROCESS = 10307;
    }
}
