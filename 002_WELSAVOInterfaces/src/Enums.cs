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
        UnknownError
    }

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
    }

    public enum DownloadTypes
    {
        MAX_ALLOWED,
        ORIGINAL,
        PROTECTED
    }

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
        SHAREPOINT_ONLINE
    }

    public enum ExternalRoomStatus
    {
        OK,
        SYNCING,
        AUTHENTICATION_ERROR,
        INITIAL_SYNC_ERROR
    }

    /// <summary>
    /// Status of the folder and document tree creation. ERROR corresponds to
    /// TransactionStatusErrorException.
    /// </summary>
    public enum ExternalTransactionStatus
    {
        STARTED,
        SUCCESS,
        ERROR
    }

    /// <summary>
    /// The spelling is kept as written because these names are serialized values.
    /// </summary>
    public enum ForwardTypes
    {
        RECEIPIENTS_ONLY,
        ANYONE_WITH_RECEIPIENTS_DOMAIN,
        EVERYONE,
    }
}
