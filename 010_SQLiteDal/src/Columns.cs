/*
 * Holds the SQL column names used by the SQLite data layer as public string constants, so that
 * table definitions and queries spell each column the same way. The class has no state and no
 * methods; calling code builds its SQL text by joining these values. Because they are const, each
 * value is copied into the calling code when that code compiles, so a changed value reaches other
 * assemblies only after they are rebuilt.
 */
using System;
namespace SQLiteDal
{
	/// <summary>
	/// A plain non-static class made only of constants, which are reached through the type name, so
	/// an instance adds nothing.
	/// </summary>
	public class Columns
{
	//Generic columns:
	public const string ID = "id";
	public const string NAME = "name";
	/// <summary>
	/// The stored column name is the short form "desc", not the constant's name, so hand-written
	/// SQL must use this value.
	/// </summary>
	public const string DESCRIPTION = "desc";
	public const string HANDLE = "handle";

	//Ticket related Columns:
	public const string APP = "app";
	public const string EXPIRY = "expiry";
	public const string PATH = "path";
	public const string PROCESSED_PATH = "processedpath";
	public const string PERMSET = "permset";
	public const string AUTH = "auth";
	public const string POLICY_ID = "policyid";
	public const string POLICY = "policy";
	public const string DOCUMENT_ID = "documentid";
	public const string DOCUMENT_VERSION = "documentversion";

	public const string USER_EMAIL = "useremail";
	public const string USER_NAME = "username";
	public const string PERMISSION = "permission";
	public const string EMAIL = "email";
	public const string IS_VERIFIED = "isverified";

	/// <summary>
	/// From here on many values use mixed or upper case; SQLite matches column identifiers without
	/// regard to ASCII case, so two values that differ only in case would name the same column
	/// within one table.
	/// </summary>
	public const string IS_SECURE_TRANSFER_NOT_ALLOWED = "isSecureTransferNotAllowed";
	public const string IS_SECURE_TRANSFER_NOT_CONVERTED = "isSecureTransferNotConverted";
	public const string SECURE_TRANSFER_MODE = "SecureTransferMode";

	public const string WATERMARK_DEFAULT = "WatermarkDefault";
	public const string DOWNLOAD_ORIGINAL = "DownloadOriginal";
	public const string DOWNLOAD_PROTECTED = "DownloadProtected";

	public const string INSERT_TIME = "inserttime";
	public const string REPORTED = "reported";

	public const string SENDINGMETHOD = "SendingMethod";

	//Watermark Columns:
	public const string TYPE = "type";
	public const string STRING_VALUE = "stringvalue";
	public const string INT_VALUE = "intvalue";
	public const string XML = "xml";

	public const string DOC_ID = "docid";

	//Metadata Column
	public const string VALUE = "value";

	// Protect download file state columns
	public const string STATE = "state";
	public const string HRESULT = "hresult";
	public const string URL = "url";

	public const string VIEWER_URL = "VIEWER_URL";

	public const string OPEN_TO_ANYONE = "OPEN_TO_ANYONE";
	public const string DOWNLOAD_ENABLED = "DOWNLOAD_ENABLED";
	public const string SUPPORTED_FILE_TYPE = "SUPPORTED_FILE_TYPE";


	//Send message
	public const string RECIPIENTS = "recipients";
	public const string MAILID = "mailid";
	public const string HR = "hr";
	/// <summary>
	/// Several values differ from their constant names, for example FAILED_ATTEMPTS maps to
	/// "failures" and ERROR_DESCRIPTION to "errormsg", so the value, not the name, is the real
	/// column.
	/// </summary>
	public const string FAILED_ATTEMPTS = "failures";
	public const string ERROR_DESCRIPTION = "errormsg";
	public const string USER_LICENSE = "userlicense";
	public const string SIGNATURE = "signature";
 
	//Print Drivers
	public const string DRIVER_NAME = "drivername";

	public const string UPDATED_DOCUMENT_URL = "updateddocumenturl";

	//Rooms columns:
	public const string SERVER = "SERVER";
	public const string ROOM_ID = "ROOM_ID";
	public const string ROOM_NAME = "ROOM_NAME";
	/// <summary>
	/// ROOM_LOCAL_ID and LOCAL_ID further down carry the same string "LOCAL_ID", so either constant
	/// addresses the same column.
	/// </summary>
	public const string ROOM_LOCAL_ID = "LOCAL_ID";
	public const string LAST_UPDATE_TIME = "LAST_UPDATE_TIME";
	public const string ROOT_FOLDER = "ROOT_FOLDER";

	/// <summary>
	/// Maps to "server_doc_id", a name unlike the constant; SYNC_DOC_ID below uses "DOC_ID" and the
	/// earlier DOC_ID uses "docid", so these are three distinct columns.
	/// </summary>
	public const string DOC_UUID = "server_doc_id";
	public const string SYNC_DECLINE_COUNT = "sync_decline_count";
	public const string CLIENT_ID = "client_id";
	public const string SSIZE = "ssize";
	public const string PVTK = "pvtk";
	public const string PK = "pk";
	public const string REFRESH_TOKEN = "refresh_token";
	public const string IS_OUTLOOK_SEND_ALLOWED = "is_outlook_send_allowed";

	public const string SEND_PROTECTED_ENABLED = "SEND_PROTECTED_ENABLED";

	public const string LAST_CHECKED_DATE = "LAST_CHECKED_DATE";
	public const string LAST_UPDATE_DATE = "LAST_UPDATE_DATE";
	public const string FULL_PATH = "FULL_PATH";
	public const string SYNC_STATE = "SYNC_STATE";
	public const string LAST_VERSION_TIME_UTC = "LAST_VERSION_TIME_UTC";
	public const string VERSION_ID = "VERSION_ID";
	public const string SYNC_DOC_ID = "DOC_ID";
	public const string FORCE_ANNOTATIONS_UPDATE = "FORCE_ANNOTATIONS_UPDATE";
	public const string FOLDER_ID = "FOLDER_ID";
	public const string LAST_UPDATE_TIME_UTC = "LAST_UPDATE_TIME_UTC";
	public const string DOWNLOAD_TYPE = "DOWNLOAD_TYPE";
	public const string ORIGINAL_PATH = "ORIGINAL_PATH";
	public const string TEMP_PATH = "TEMP_PATH";
	public const string CONTENT_GUID = "CONTENT_GUID";
	public const string BASE_DOCUMENT_GUID = "BASE_DOCUMENT_GUID";
	public const string BASE_VERSION_GUID = "BASE_VERSION_GUID";
	public const string LOCAL_HASH = "LOCAL_HASH";
	public const string LOCAL_ID = "LOCAL_ID";
	public const string CAN_COPY = "CAN_COPY";
	public const string CAN_EDIT = "CAN_EDIT";
	public const string CAN_PRINT = "CAN_PRINT";
	public const string SPOTLIGHT = "SPOTLIGHT";
	public const string CAN_DOWNLOAD_ORIGINAL = "CAN_DOWNLOAD_ORIGINAL";
	public const string CAN_DOWNLOAD_PROTECTED = "CAN_DOWNLOAD_PROTECTED";
	public const string WATERMARK = "WATERMARK";
	public const string PROGRAMMATIC_ACCESS = "PROGRAMMATIC_ACCESS";
	public const string DEFAULT_EXPIRATION_DAYS = "DEFAULT_EXPIRATION_DAYS";
	public const string CURTAIN = "CURTAIN";
	public const string PDF_PRINT = "PDF_PRINT";
	public const string WHO_CAN_VIEW = "WHO_CAN_VIEW";
    public const string CAN_AUTO_COMPLETE_EXCHANGE = "CAN_AUTO_COMPLETE_EXCHANGE";
    public const string CAN_AUTO_COMPLETE_WORKSPACE = "CAN_AUTO_COMPLETE_WORKSPACE";
    public const string MAIL_SUBJECT = "MAIL_SUBJECT";
    public const string MAIL_BODY = "MAIL_BODY";
	public const string ENTITY_TYPE = "ENTITY_TYPE";
	public const string SIMPLE_SHARE_ENABLED = "SIMPLE_SHARE_ENABLED";
	public const string SIMPLE_SHARE_DEFAULT = "SIMPLE_SHARE_DEFAULT";
	
	public const string WD_SENT_ITEMS_ENABLED = "WD_SENT_ITEMS_ENABLED";

    public const string PERMISSIONS = "PERMISSIONS";
    public const string INITIAL_SYNC_STATE = "INITIAL_SYNC_STATE";
	public const string ERROR_TEXT = "ERROR_TEXT";
	public const string SIZE_IN_BYTES = "SIZE_IN_BYTES";
	
	//Action
	public const string ACTION_TYPE = "actiontype";
	public const string ACTION_DATE = "actiondate";

	public const string CMIS_WORKSPACE_ID = "CMIS_WORKSPACE_ID";
	public const string CMIS_DOCUMENT_PATH = "CMIS_DOCUMENT_PATH";

	public const string ANNOTATIONS_DATE = "ANNOTATIONS_DATE";

	// Capabilities
	public const string ROOT_CAPABILITIES = "ROOT_CAPABILITIES";
	public const string CAPABILITIES = "CAPABILITIES";

	public const string SEND_NOTIFICATION = "SEND_NOTIFICATION";

	/// <summary>
	/// Changing any value here changes the SQL the layer sends, while tables already created on
	/// disk keep their old column names.
	/// </summary>
	public const string BATCH_GUID = "BATCH_GUID";

}
}
