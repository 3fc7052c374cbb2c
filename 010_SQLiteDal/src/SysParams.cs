namespace SQLiteDal
{
	/// <summary>
	/// An enumeration of available SysParams values 
	/// </summary>
	class SysParams
	{
		/// <summary>
		/// The Url for the lanneto help file
		/// </summary>
		internal const string LANNETO_HELP = "LannetoHelp";

		/// <summary>
		/// True when need or not to confirm the senders email address
		/// </summary>
		internal const string CONFIRM_SENDER = "ConfirmSender";

		/// <summary>
		/// Timeout in Miliseconds for the first confirmation
		/// </summary>
		internal const string CONFIRM_FIRST_TIMEOUT = "ConfirmFirstTimeoutMil";

		/// <summary>
		/// Timeout in Miliseconds for later confirmations
		/// </summary>
		internal const string CONFIRM_TIMEOUT = "ConfirmTimeoutMil";

		/// <summary>
		/// The key name ends in "Sec", so the stored value is read in seconds, unlike the
		/// millisecond confirmation timeouts above.
		/// </summary>
		internal const string WAIT_FOR_ENGINE = "WaitForEngineSec";

		/// <summary>
		/// When true, the user must confirm his email
		/// </summary>
		internal const string WITH_CONFIRMATION = "WithConfirmation";

		/// <summary>
		/// Url to the signup page
		/// </summary>
		internal const string SIGN_UP_URL = "SignUpURL";

		/// <summary>
		/// File name of the file containing the tracking information (closed documents) of the document
		/// </summary>
		internal const string DOC_TRACKING_FILENAME = "DocTrackingFilename";

		/// <summary>
		/// Stored under "EngineCheckFlashCookie", where the word order differs from the constant's.
		/// </summary>
		internal const string ENGINE_FLASH_COOKIE_CHECK = "EngineCheckFlashCookie";

		/// <summary>
		/// Pairs with the confirmation keys above, which govern whether the sender's email must be
		/// confirmed.
		/// </summary>
		internal const string CONFIRM_EXPIRY = "ConfirmExpiry";

		/// <summary>
		/// Timeout for doing automatic verification
		/// </summary>
		internal const string AUTOMATIC_VERIFICATION_TIMEOUT = "AutoVerificationTimeout";
		///<summary>
		/// max uploaded files per request
		/// </summary>
		internal const string MAX_NUMBR_UL_SUPPORTED_FILES = "MaxNumberUploadSuppotedFiles";

		/// <summary>
		/// Caps how many recipients one send may carry.
		/// </summary>
		internal const string MAX_RECIPIENTS_NUMBER = "MaxRecipientsNumber";

		/// <summary>
		/// Client Id of the embedded client.
		/// </summary>
		internal const string CLIENT_ID = "clientid";

		/// <summary>
		/// Limits how many uploads the engine runs at once. The constant name's spelling differs
		/// from the stored "EngineMaximumUploads".
		/// </summary>
		internal const string ENGINE_MAXMIMUM_UPLOADS = "EngineMaximumUploads";

		/// <summary>
		/// Process file names, not keys. Matching a running process must use the name without the
		/// ".exe" extension.
		/// </summary>
		internal const string ENGINE_EXE = "SollaNo.exe";

		internal const string ENGINE_WATCH_DOG = "DalmeDexWatchDog.exe";

        /// <summary>
        /// Same key text as PublicSysParams.USING_PROXY, so both resolve to the same stored row.
        /// Keep the two in step.
        /// </summary>
        internal const string USING_PROXY = "UsingProxy";

        internal const string PROXY_ADDRESS = "ProxyAddress";

        internal const string PROXY_USER = "ProxyUser";

        /// <summary>
        /// Shares its row with PublicSysParams.PROXY_PASSWORD, so the value is stored under one key
        /// read by both classes.
        /// </summary>
        internal const string PROXY_PASSWORD = "ProxyPassword";

        internal const string NEW_ENCRYPTION = "NewEncryption";
    }
}
