/*
 * Holds the string keys of public system parameters as compile-time constants, with no state or
 * behaviour of its own.
 */
namespace SQLiteDal
{
	public class PublicSysParams
	{
		public const string  PRIMARY_SERVER = "PrimaryServer";
		public const string  EMAIL_SERVER = "EmailServer";
		/// <summary>
		/// UsingProxy, ProxyAddress, ProxyUser and ProxyPassword are also the values of the
		/// internal SysParams constants, so both classes name the same four keys.
		/// </summary>
		public const string  USING_PROXY = "UsingProxy";
		public const string  PROXY_TYPE = "ProxyType";
		public const string  PROXY_ADDRESS = "ProxyAddress";
		public const string  USING_PROXY_CREDENTIALS = "UsingProxyCredentials";
		public const string  PROXY_USER = "ProxyUser";
		public const string  PROXY_PASSWORD = "ProxyPassword";
		public const string  PROXY_PROPERTIES_VERSION = "ProxyPropertiesVersion";
		public const string  LIMIT_DOWNLOAD = "LimitDownload";
		public const string  DOWNLOAD_RATE = "DownloadRate";
		public const string  LIMIT_UPLOAD = "LimitUpload";
		public const string  UPLOAD_RATE = "UploadRate";
		public const string  ROOM_SYNC_VERSION = "RoomSyncVersion";
		public const string  HELP_PAGE_URL = "HelpPageURL";
		public const string  PRIVACY_PAGE_URL = "PrivacyPageURL";
		public const string  TRACKING_PAGE_URL = "TrackingPageURL";
		public const string	 ACCOUNT_PAGE_URL = "AccoundPageURL";
		public const string	 SUPPORT_PAGE_URL = "SupportPageURL";
		public const string	 LAST_RESYNC_TIME = "LastResyncTime";
		/// <summary>
		/// In these four, the value and the constant name differ in wording and order, for example
		/// IS_VERIFIED_SHORT_INTERVAL_LENGTH holds "EngineIsVerifiedShortIntervalLength", so match
		/// on the value.
		/// </summary>
		public const string	 IS_VERIFIED_SHORT_INTERVAL_LENGTH = "EngineIsVerifiedShortIntervalLength";
		public const string  ENGINE_IS_VERIFIED_LONG_INTERVAL = "EngineIsVerifiedLongInterval";
		public const string	 IS_VERIFIED_LONG_INTERVAL_LENGTH = "EngineIsVerifiedLongIntervalLength";
		public const string  ENGINE_IS_VERIFIED_SHORT_INTERVAL = "EngineIsVerifiedShortInterval";
		public const string	 ENGINE_KEYS_CHECK_INTERVAL =  "EngineKeysInterval";
		public const string	 VERSION_FILE_URL = "VersionManifestURL";
		public const string	 ENGINE_VERSION_CHECK_INTERVAL = "EngineVersionCheckInterval";
		public const string  ENGINE_UPDATE_INTERVAL = "EngineUpdateInterval";
		/// <summary>
		/// This value is an executable file name rather than a key in the style of the others.
		/// </summary>
		public const string  SD_SUPPORT_UTILITY_EXE = "MelvaLia.exe";
		public const string  UL_SUPPORTED_FILE_EXT = "SupportedUploadFileExt";
		/// <summary>
		/// These constants are copied into callers at compile time, so a changed key needs those
		/// callers rebuilt.
		/// </summary>
		public const string ADDED_WS_STAMPS = "AddedWSStamps";
}
}
