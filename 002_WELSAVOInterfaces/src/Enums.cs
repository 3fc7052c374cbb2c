namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Member names are probably sent as text, so renaming them would change the wire values.
    /// </summary>
    public enum APIVersion
    {
        v1_0,
        v2_0,
        v3_0,
        CNV_v2_0,

        // Names the callers use for the same versions.
        VER100 = v1_0,
        APIV1 = v1_0,
        VER200 = v2_0,
        APIV2 = v2_0,
        V2 = v2_0,
        VER300 = v3_0,
        APIV3 = v3_0,
        vN = v3_0,
        CONVERTER = CNV_v2_0,
    }

    /// <summary>
    /// Names are sent to the server as written, so do not rename them.
    /// </summary>
    public enum ApiDocumentFilter
    {
        ABOUT_TO_EXPIRE,
        ALL,
        HIDDEN,
        RECENTLY_MODIFIED,
        RECENTLY_VIEWED,
        SHARED_BY_ME,
        SHARED_WITH_ME,
        VALID_ONLY,
    }

    public enum ApiDocumentOrder
    {
        FILE_NAME,
        LAST_UPDATED,
        NAME,
        RECENTLY_VIEWED,
        SENDER,
        SIZE,
        TAG_NAME,
        TYPE,
        DATE,
    }

    /// <summary>
    /// Constant strings compared against the server's authentication method values.
    /// </summary>
    public static class AuthenticationMethod
    {
        public const string EMAIL_SELF_ENROLLMENT = "EMAIL_SELF_ENROLLMENT";
        public const string USER_PASSWORD = "USER_PASSWORD";
        public const string AD_SSO = "AD_SSO";
        public const string GENERAL_OAUTH = "GENERAL_OAUTH";
        public const string SAML = "SAML";
        public const string MULTI_METHODS = "MULTI_METHODS";
    }

    /// <summary>
    /// Result of the connection tests. NoError means success.
    /// </summary>
    public enum ConnectionError
    {
        NoError,
        ProxyServerNotFound,
        ProxyAuthenticationRequired,
        ProxyAuthenticationFailed,
        ApplicationServerNotFound,
        ApplicationServerNotFoundViaProxy,
        UntrustedServer,
        InvalidURI,
        UnknownError,

        // Names the callers use for the same results.
        Ok = NoError,
        OK = NoError,
        Success = NoError,
        SUCCESS = NoError,
        CONNECTION_SUCCESS = NoError,
        INTERNET_NO_ERROR = NoError,
        NO_ERROR = NoError,
        None = NoError,
        BAD_PROXY = ProxyServerNotFound,
        BadProxyHostName = ProxyServerNotFound,
        Proxy = ProxyServerNotFound,
        NEED_AUTH = ProxyAuthenticationRequired,
        UNAUTHORIZED = ProxyAuthenticationFailed,
        NO_SERVER3 = ApplicationServerNotFound,
        Network = ApplicationServerNotFound,
        BAD_URI = InvalidURI,
        BadArgId = InvalidURI,
        InvalidEmailServer = InvalidURI
    }

    // The names travel to the server as ToString() text. No alias names here: with two names on one
    // value ToString() returns either of them, so callers use these names.
    public enum DeviceAction
    {
        INSTALL,
        UPGRADE,
        UNINSTALL
    }

    /// <summary>
    /// The names identify the client type to the server. Appending new members keeps the existing
    /// numeric values.
    /// </summary>
    public enum DeviceType
    {
        WINDOWS_PLUGIN,
        UPLOADER,
        IOS_APP,
        GALLAVIA_APP,
        BROWSER,
        SYNC,
        SHAREPOINT,
        SRE,
        MAC,
        CIFS,
        UNKNOWN,
        Unknown,
        PC,
        PC_SRV,
        SharePointOnline,
        OUT_LOOK_EMAIL_ATTACHMENT,
        MacFinder,
        Desktop,
        DesktopKeyManager,
        DesktopWin,
        ExchangeOutLook,
    }

    public enum DownloadTypes
    {
        MAX_ALLOWED,
        ORIGINAL,
        PROTECTED,
        File,
        ProtectedFile,
        CurrentDocumentUsingPool
    }

    // The names travel to the server as ToString() text. No alias names here: with two names on one
    // value ToString() returns either of them (e.g. "ADGROUP"), so callers use these names.
    public enum EntityType
    {
        DISTRIBUTION_LIST,
        DOMAIN,
        EVERYONE,
        GROUP,
        USER,
        ACTIVE_DIRECTORY_GROUP
    }

    public enum ExpirationOptions
    {
        DEFAULT,
        NEVER,
        SPECIFIC
    }

    /// <summary>
    /// Appending new members keeps the existing ordinal values.
    /// </summary>
    public enum ExternalRepository
    {
        SHAREPOINT,
        SHAREPOINT_V20,
        CIFS,
        GOOGLE_DRIVE,
        CIFS_V20,
        SHAREPOINT_V30,
        SHAREPOINT_ONLINE,
        Gdrive,
        Syp,
        CIFSv4
    }

    public enum ExternalRoomStatus
    {
        OK,
        SYNCING,
        AUTHENTICATION_ERROR,
        INITIAL_SYNC_ERROR,
        DISCONNECTED
    }

    /// <summary>
    /// Status of the folder and document tree creation. ERROR corresponds to
    /// TransactionStatusErrorException.
    /// </summary>
    public enum ExternalTransactionStatus
    {
        STARTED,
        SUCCESS,
        ERROR,

        // The server's names for the same states.
        IN_PROGRESS = STARTED,
        READY = SUCCESS
    }

    /// <summary>
    /// The spelling is kept as written because these names are serialized values.
    /// </summary>
    // The names travel to the server as ToString() text. No alias names here: with two names on one
    // value ToString() returns either of them (e.g. "Me"), so callers use these names.
    public enum ForwardTypes
    {
        RECEIPIENTS_ONLY,
        ANYONE_WITH_RECEIPIENTS_DOMAIN,
        EVERYONE,
    }
}
