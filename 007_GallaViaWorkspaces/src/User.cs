/*
 * Keeps per-user settings and organization policy flags for a workspace session, mostly as plain
 * auto-properties filled in by other code. Its only logic decides how the user authenticates.
 * UseDeviceIdAuthenticatetion resolves once, first from a portable integer setting and otherwise
 * by checking the constructor's server URL against a configurable list of password-authentication
 * servers, then caches the answer. AllowPasswordAuthentication is its negation, so reading either
 * property triggers that resolution.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces
{
    /// <summary>
    /// Represents a Workspace User
    /// </summary>
    internal class User : IUserPlan
    {
        private const string DALMEDEX_PROD_DOMAIN = "dalmedex.com";
        private const string DALMEDEX_WWW_DOMAIN = "www.dalmedex.com";
        private const string DALMEDEX_QA_DOMAIN = "qa.dalmedex.com";

        #region private

        private string m_DeviceID;
        private string m_ActiveEmail = String.Empty;
        private string m_ServerURL;

        /// <summary>
        /// Null means not yet resolved. The getter of UseDeviceIdAuthenticatetion fills it on first
        /// read, and later reads return the cached value, so a later change to the settings is not
        /// seen unless the setter is used.
        /// </summary>
        private bool? m_UseDeviceIdAuthenticatetion;
        #endregion

        #region Properties

        public string[] SupportedFileTypes { get; set; }
        public string[] SecureTransferFileTypes { get; set; }

        public bool ExchangeNonControllableTypesNotAllowed { get; set; }
        public bool WSNonControllableTypesNotAllowed { get; set; }
        public bool IsSecurityTransferNotAllowed { get; set; }

        public bool EnableUploaderAdvancedMode { get; set; }

        public string EmailSubject { get; set; }
        public string EmailNote { get; set; }

        public bool IsSecureTransferFileNotConverted { get; set; }

        public int? SecurityTransferMode { get; set; }

        public bool IsWatermarkDefault { get; set; }

        public PermissionMode DownloadOriginalMode { get; set; }
        public PermissionMode DownloadProtectedMode { get; set; }
        public bool IsSyncEnabled { get; set; }
        public bool IsOutlookSendEnabled { get; set; }

        public bool CanCreateSyncWS { get; set; }
        public bool CanDeleteSyncWS { get; set; }

        /// <summary>
        /// Both download flags start as true, so a user whose settings never assign them is allowed
        /// to download original and protected files.
        /// </summary>
        private bool m_AllowDownloadOriginal = true;

        public bool AllowDownloadOriginal
        {
            get { return m_AllowDownloadOriginal; }
            set
            {
                m_AllowDownloadOriginal = value;
            }
        }

        private bool m_AllowDownloadProtected = true;

        public bool AllowDownloadProtected
        {
            get { return m_AllowDownloadProtected; }
            set
            {
                m_AllowDownloadProtected = value;
            }
        }

        public PermissionTemplatePayloadJson DefaultExchangePermissions { get; set; }
        public DefaultWorkspacePermissionsJson DefaultSharePermissions { get; set; }

        public IsActiveDirectoryConfiguredResultJson IsActiveDirectoryConfiguredState { get; set; }

        public bool WSAutoComplete { get; set; }
        public bool ExchangeAutoComplete { get; set; }
        
        /// <summary>
        /// Gets/Sets whether simple share is enabled for exchange
        /// </summary>
        public bool SimpleShareEnabled { get; set; }
        public bool SimpleShareDefault { get; set; }
        
        /// <summary>
        /// Starts as true, unlike the bool auto-properties, which default to false.
        /// </summary>
        private bool m_EnableWDSentItems = true;
        public bool EnableWDSentItems
        {
            get { return m_EnableWDSentItems; }
            set { m_EnableWDSentItems = value; }
        }

        public string Guid { get; set; }
        public string FullName { get; set; }

        public int? SyncUploadLimit { get; set; }
        public int? SyncDownloadLimit { get; set; }

        public OrganizationSyncPolicyJson OrgSyncPolicy { get; set; }

        private bool m_AllowFlashCookies = true;
        public bool AllowFlashCookies
        {
            get { return m_AllowFlashCookies; }
            set
            {
                // The check reads the value held before this assignment, not the incoming one.
                // Assigning true while the flag is false logs the message, while the first
                // assignment of false does not.
                if (!m_AllowFlashCookies)
                {
                    Logger.WorkspacesLogger.Log.Info("Flash Cookies manipulations Disabled!");
                }
                m_AllowFlashCookies = value;
            }
        }

        public OrganizationPolicyJson OrgPolicies { get; set; }
        public OrganizationWorkspacesPolicyJson WSPolicies { get; set; }
        public OrganizationExchangePolicyJson ExchangePolicies { get; set; }
        public bool EnableDocuSign { get; set; }

        public bool? CanChangePermissions { get; set; }
        public bool? CanShareWithAllDomains { get; set; }
        public string[] OrgInternalDomains { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new instance of the User class.
        /// </summary>
        /// <param name="serverUrl">URL of the server to connect to.</param>
        public User(string serverUrl)
        {
            // The URL is stored as given and later matched by exact string equality against the
            // password-server list, so a trailing slash or a different form of the host gives no
            // match.
            m_ServerURL = serverUrl;
        }

        /// <summary>
        /// Gets / Sets the device ID of the user
        /// </summary>
        public string DeviceID
        {
            get { return m_DeviceID; }
            set { m_DeviceID = value; }
        }

        /// <summary>
        /// Gets / Sets the Email to login with
        /// </summary>
        public string ActiveEmail
        {
            get { return m_ActiveEmail; }
            set { m_ActiveEmail = value; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the server allow password authentication.
        /// </summary>
        public bool AllowPasswordAuthentication
        {
            get
            {
                if (!UseDeviceIdAuthenticatetion)
                {
                    return true;
                }
                else 
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets a boolean value indicating whether authentication using DeviceID is alowed for the current domain
        /// </summary>
        public bool UseDeviceIdAuthenticatetion
        {
            get
            {
                if (!m_UseDeviceIdAuthenticatetion.HasValue)
                {
                    // A stored value of 1 selects device-ID authentication, and any other value
                    // except -1 selects password authentication. -1, the fallback passed here,
                    // leaves the choice open for the server-list check below.
                    int authenticate = Settings.Portable.GetIntSafe("UseDeviceIdAuthenticatetion", -1);
                    if (authenticate != -1)
                    {
                        m_UseDeviceIdAuthenticatetion = (authenticate == 1);
                    }
                }

                if (!m_UseDeviceIdAuthenticatetion.HasValue)
                {
                    List<string> passwordAuthServers = new List<string>();
                    passwordAuthServers.Add("bx.dalmedex.com");
                    passwordAuthServers.Add("http://bx.dalmedex.com");
                    passwordAuthServers.Add("https://bx.dalmedex.com");
                    m_UseDeviceIdAuthenticatetion = !Settings.Portable.GetStringArraySafe("PasswordAuthenticationServers", passwordAuthServers).Contains(m_ServerURL);
                }

                return m_UseDeviceIdAuthenticatetion.Value;
            }
            set
            {
                // Assigning a value overrides and caches the choice, so neither the portable
                // setting nor the server list is consulted afterwards.
                m_UseDeviceIdAuthenticatetion = value;
            }
        }
        public UserDataJson UserData { get; internal set; }
        #endregion
    }
}
