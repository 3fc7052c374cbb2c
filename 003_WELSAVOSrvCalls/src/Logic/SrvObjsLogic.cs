/*
 * Holds two data types: a record of one file upload's outcome, and the signed-in user's plan and
 * policy flags. Most `User` members are plain stored values. `User` also reads local state on
 * demand: it looks up a device ID from an authentication cookie for the server it was built with.
 * It also chooses between device-ID and password sign-in, using a portable setting or else a list
 * of password servers. Both results are cached in fields after the first successful lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web.Security;

using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Utils;
using System.Web.Script.Serialization;
using WELSAVO.HTTP;

namespace WELSAVO.SrvCalls.Logic
{
    /// <summary>
    /// Result of one upload, filled field by field. String fields start empty rather than null, so
    /// readers can use them without null checks.
    /// </summary>
    public class UploadResult
    {
        public string GUID = "";
        public string Filename = "";
        public string PreviewUri = "";
        public string Uri = "";
        public string ViewerUri = "";
        public string Type = "";
        public int Size;
        public UploadStatus Status;
        public int StatusCode;
        public string ErrorMessage = "";
        public bool FolderExistInVDR;
        public IDocumentInfo fullDocInfo;
        public bool? OpenToAnyone;
        public bool? SupportedFileType;
        public bool DownloadEnabled;
    }

    /// <summary>
    /// Per-user plan built for one server URL, which is fixed at construction. Sign-in mode and
    /// device-ID lookup both depend on that URL.
    /// </summary>
    internal class User : IUserPlan
    {
        const string DALMEDEX_PROD_DOMAIN = "docs-vault.example";
        const string DALMEDEX_WWW_DOMAIN = "www.docs-vault.example";
        const string DALMEDEX_QA_DOMAIN = "qa.docs-vault.example";
        /// <summary>
        /// Cached device ID. It stays null until the cookie lookup succeeds or a caller assigns it.
        /// </summary>
        string m_DeviceID;

        public string[] SupportedFileTypes { get; set; }
        public string[] SecureTransferFileTypes { get; set; }
        public bool ExchangeNonControllableTypesNotAllowed { get; set; }
        public bool WSNonControllableTypesNotAllowed { get; set; }
        public bool IsSecurityTransferNotAllowed { get; set; }
        public bool EnableUploaderAdvancedMode { get; set; }
        public string EmailSubject { get; set; }
        public string EmailNote { get; set; }
        public bool IsSecureTransferFileNotConverted { get; set; }
        public int SecurityTransferMode { get; set; }
        public bool IsWatermarkDefault { get; set; }
        public PermissionMode DownloadOriginalMode { get; set; }
        public PermissionMode DownloadProtectedMode { get; set; }
        public bool IsSyncEnabled { get; set; }
        public bool IsOutlookSendEnabled { get; set; }
        /// <summary>
        /// Yields null when flash cookies are disallowed, so callers must handle a missing path.
        /// </summary>
        public string FlashPath
        {
            get
            {
                if (this.AllowFlashCookies)
                {
                    return AuthenticationCookie.GetFlashCookiesPath(false);
                }
                else
                {
                    return null;
                }
            }
        }
        public bool CanCreateSyncWS { get; set; }
        public bool CanDeleteSyncWS { get; set; }
        string m_ActiveEmail = string.Empty;
        /// <summary>
        /// Downloads of both kinds are allowed unless a caller turns them off.
        /// </summary>
        bool m_AllowDownloadOriginal = true;
        bool m_AllowDownloadProtected = true;
        public bool AllowDownloadOriginal
        {
            get { return m_AllowDownloadOriginal; }
            set { m_AllowDownloadOriginal = value; }
        }
        public bool AllowDownloadProtected
        {
            get { return m_AllowDownloadProtected; }
            set { m_AllowDownloadProtected = value; }
        }
        public IExchangePermissions DefaultExchangePermissions { get; set; }
        public bool WSAutoComplete { get; set; }
        public bool ExchangeAutoComplete { get; set; }
        public bool SimpleShareEnabled { get; set; }
        public bool SimpleShareDefault { get; set; }
        bool m_EnableWDSentItems = true;
        public bool EnableWDSentItems
        {
            get { return m_EnableWDSentItems; }
            set { m_EnableWDSentItems = value; }
        }
        public string Guid { get; set; }
        public string FullName { get; set; }
        public int? SyncUploadLimit { get; set; }
        public int? SyncDownloadLimit { get; set; }
        public ISyncPolicy OrgSyncPolicy { get; set; }
        bool m_AllowFlashCookies = true;
        public bool AllowFlashCookies
        {
            get { return m_AllowFlashCookies; }
            set
            {
                if (!m_AllowFlashCookies)
                {
                    Logger.Log.Info("Flash Cookies manipulations Disabled!");
                }

                m_AllowFlashCookies = value;
            }
        }

        /// <summary>
        /// Compared exactly against the password-server list and by suffix against the production
        /// domain.
        /// </summary>
        string m_ServerURL;
        public string DeviceID
        {
            get
            {
                // The lookup runs only while no ID is cached and cookie access is allowed. A
                // failed lookup leaves the field null, so the next read tries again.
                if (m_DeviceID == null &&
                    m_AllowFlashCookies)
                {
                    var server = m_ServerURL;
                    //Device ID cookie is always created on the www production domain.
                    if (server.EndsWith(DALMEDEX_PROD_DOMAIN, StringComparison.InvariantCultureIgnoreCase) &&
                        !server.EndsWith(DALMEDEX_QA_DOMAIN, StringComparison.InvariantCultureIgnoreCase))
                    {
                        server = DALMEDEX_WWW_DOMAIN;
                    }
                    var authCookie = new AuthenticationCookie(server);
                    authCookie.InitCookie();
                    // When no cookie is found the getter returns null. This is not an error.
                    if (authCookie.IsFound)
                    {
                        m_DeviceID = authCookie.DeviceID;
                    }
                }
                return m_DeviceID;
            }
            set
            {
                m_DeviceID = value;
            }
        }

        public string ActiveEmail
        {
            get { return m_ActiveEmail; }
            set { m_ActiveEmail = value; }
        }

        public User(string serverUrl)
        {
            m_ServerURL = serverUrl;
        }

        /// <summary>
        /// Null means the sign-in mode has not been decided yet. The first read of
        /// `UseDeviceIdAuthenticatetion` fills it.
        /// </summary>
        private bool? m_UseDeviceIdAuthenticatetion = null;
        /// <summary>
        /// Always the opposite of `UseDeviceIdAuthenticatetion`, so reading it can trigger that
        /// property's settings lookup.
        /// </summary>
        public bool AllowPasswordAuthentication
        {
            get
            {
                if (this.UseDeviceIdAuthenticatetion)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool UseDeviceIdAuthenticatetion
        {
            get
            {
                // The portable setting takes priority. -1 is the default returned when the value
                // is absent.
                if (m_UseDeviceIdAuthenticatetion == null)
                {
                    int settings = Settings.Portable.GetIntSafe("UseDeviceIdAuthenticatetion", -1);
                    // A setting of 1 selects device-ID sign-in, and any other value except -1
                    // selects password sign-in. Either way the choice is cached.
                    if (settings != -1)
                    {
                        m_UseDeviceIdAuthenticatetion = (settings == 1);
                        return m_UseDeviceIdAuthenticatetion.Value;
                    }
                }
                // Reached when the setting is absent or the mode was cached earlier. In the cached
                // case this block is skipped.
                if (m_UseDeviceIdAuthenticatetion == null)
                {
                    List<string> strServers = new List<string>();
                    strServers.Add("bx.docs-vault.example");
                    strServers.Add("http://bx.docs-vault.example");
                    strServers.Add("https://bx.docs-vault.example");
                    var arrServers = Settings.Portable.GetStringArraySafe("PasswordAuthenticationServers", strServers);
                    m_UseDeviceIdAuthenticatetion = !arrServers.Contains(m_ServerURL);
                }
                return m_UseDeviceIdAuthenticatetion.Value;
            }
            set
            {
                // An assigned value overrides both the setting and the server list from then on.
                m_UseDeviceIdAuthenticatetion = value;
            }
        }
    }
}
