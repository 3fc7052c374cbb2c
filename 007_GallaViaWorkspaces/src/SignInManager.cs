using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Logger;

namespace GallaVia.Workspaces
{
    /// <summary>
    /// Signs the user of one session in and keeps what the server said about the user (plan,
    /// policies, rooms). Every sign-in request is sent through its own DalmeDexRequest without the
    /// session's token or callbacks: a renewal runs while the session holds its renew lock, and a
    /// request made through the session would wait for that lock.
    /// </summary>
    internal class SignInManager : ISignInManager
    {
        private const string REDIRECT_URI_PATH = "/plugin/oauth/redirect";
        private const string OAUTH_CLIENT_ID = "YOUR_CLIENT_ID";
        private const string OAUTH_CLIENT_SECRET = "YOUR_CLIENT_SECRET";
        private const string AUTO_SIGN_IN_EMAIL = "AutoSignInEmail";
        private const int SIGN_IN_TIMEOUT = 60;
        private static readonly Version MIN_EMAIL_OAUTH_VERSION = new Version("4.6.0.0");

        private readonly ApiSession m_Session;
        private readonly NetworkConnectionManager m_Connection;
        private readonly User m_UserInfo;
        private LoginResult m_LoginResult = LoginResult.Unknown;
        private SignInType m_SupportedMethod;
        private Version m_ServerVersion = new Version("1.0.0.0");
        private bool m_ServerVersionLoaded;
        private DateTime m_LastUserPlansRefreshTime = DateTime.MinValue;
        private string m_AuthUri;
        private string m_AccessUri;
        private string m_LogoffUri;
        private string m_MultimodeUri;
        private string m_RefreshToken;
        private BrowserForm m_OAuthBrowserForm;

        public event EventHandler SignInCompleted;

        public SignInManager(ApiSession session)
        {
            m_Session = session;
            m_Connection = session.m_Connection;
            m_UserInfo = new User(m_Connection.ServerHostName);
        }

        #region Properties

        public User UserInfo
        {
            get { return m_UserInfo; }
        }

        public ItemListJson<WorkspaceInfoJson> UserRooms { get; set; } = new ItemListJson<WorkspaceInfoJson>();

        public LoginResult LastLoginResult
        {
            get { return m_LoginResult; }
        }

        public DateTime LastUserPlansRefreshTime
        {
            get { return m_LastUserPlansRefreshTime; }
        }

        public string AuthUri
        {
            get { return m_AuthUri; }
        }

        public string AccessUri
        {
            get { return m_AccessUri; }
        }

        public string LogoffUri
        {
            get { return m_LogoffUri; }
        }

        public string MultimodeUri
        {
            get { return m_MultimodeUri; }
        }

        /// <summary>
        /// The method of the last sign-in; the session renews an expired session with it.
        /// </summary>
        public SignInType SupportedMethod
        {
            get { return m_SupportedMethod; }
        }

        public string RefreshToken
        {
            get { return m_RefreshToken; }
        }

        public Version ServerVersion
        {
            get { return m_ServerVersion; }
        }

        public OrganizationSubdomainCustomizationJson CustomizationValues
        {
            get { return m_UserInfo.UserData?.OrganizationSubdomainCustomization; }
        }

        /// <summary>
        /// Kept from a service account sign-in, to sign in again on renewal.
        /// </summary>
        public string Issuer { get; private set; }

        public int ExpiresInMinutes { get; private set; }

        public X509Certificate2 Certificate { get; private set; }

        #endregion

        #region Sign in

        /// <summary>
        /// Signs in with the device id of the user plan. Without a device id a device is created
        /// for the user; a device that does not hold the user yet gets the user added.
        /// </summary>
        public string SignInWithDeviceId(string email)
        {
            WorkspacesLogger.Log.Info("Post: Logging in with device {0} and email {1}.", m_UserInfo.DeviceID, email);
            try
            {
                string deviceId = m_UserInfo.DeviceID;
                var deviceOperation = new DeviceOperationAuthJson() { Email = email, Name = m_UserInfo.FullName };
                if (string.IsNullOrEmpty(deviceId))
                {
                    deviceId = Send<NewDeviceJson>(RequestMethod.POST, "/devices/create", deviceOperation).Device;
                }
                else
                {
                    var deviceInfo = Send<DeviceInfoJson>(RequestMethod.GET, "/devices/" + deviceId, null);
                    if (deviceInfo == null || deviceInfo.AvailableUsers == null || !deviceInfo.AvailableUsers.Contains(email, StringComparer.OrdinalIgnoreCase))
                    {
                        deviceOperation.Device = deviceId;
                        Send<NewDeviceJson>(RequestMethod.POST, "/devices/" + deviceId + "/addUser", deviceOperation);
                    }
                }

                var session = CreateSession(new CreateSessionJson() { Email = email, Device = deviceId }, false);
                m_UserInfo.DeviceID = deviceId;
                return SignedIn(email, session, SignInType.UsingDeviceID);
            }
            catch (Exception ex)
            {
                HandleLoginErrors(ex);
                return string.Empty;
            }
        }

        public string SignInWithPassword(string username, string password, bool useServerCertificateValidationCallback)
        {
            WorkspacesLogger.Log.Info("Post: Logging in with {0} and the user's password.", username);
            try
            {
                var session = CreateSession(new CreateSessionJson() { Email = username, Password = password }, useServerCertificateValidationCallback);
                return SignedIn(username, session, SignInType.UsingPassword);
            }
            catch (Exception ex)
            {
                HandleLoginErrors(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// With a refresh token a new access token is asked for without UI; otherwise, or when that
        /// fails and showUiIfRefreshFails is set, the user signs in in the browser form and the code
        /// it returns is exchanged for a token.
        /// </summary>
        public string SignInWithOAuth(string email, string refreshToken, bool showUiIfRefreshFails)
        {
            WorkspacesLogger.Log.Debug("About to start OAuth session with server: {0}, email: {1}, showUI: {2}", m_Connection.ServerHostName, email, showUiIfRefreshFails);
            string redirectUri = m_Connection.ServerUrl + REDIRECT_URI_PATH;
            string accessQuery;
            if (string.IsNullOrEmpty(refreshToken))
            {
                string code = GetOAuthCode(email, redirectUri);
                if (string.IsNullOrEmpty(code))
                {
                    m_LoginResult = LoginResult.OAuthSkipped;
                    return string.Empty;
                }
                accessQuery = GetAccessTokenQuery("authorization_code", redirectUri, code, null);
            }
            else
            {
                accessQuery = GetAccessTokenQuery("refresh_token", redirectUri, null, refreshToken);
            }

            string accessToken = GetOAuthAccessToken(accessQuery, email, refreshToken);
            if (m_LoginResult != LoginResult.Success && !string.IsNullOrEmpty(refreshToken) && showUiIfRefreshFails)
            {
                return SignInWithOAuth(email, null, false);
            }
            return accessToken;
        }

        /// <summary>
        /// Asks the token endpoint for an access token; the e-mail is read from the token when it
        /// carries one.
        /// </summary>
        public string GetOAuthAccessToken(string accessRequestUri, string email = null, string refreshToken = null)
        {
            try
            {
                var request = new DalmeDexRequest(m_Connection);
                string response = Task.Run(() => request.HttpWebRequestGetResponseContent(accessRequestUri, RequestMethod.GET, APIVersion.v3_0)).GetAwaiter().GetResult();
                var token = JsonConversion.DeserializeObject<GetOrRefreshAccessTokenResponseJson>(response);
                if (token == null || string.IsNullOrEmpty(token.AccessToken))
                {
                    m_LoginResult = LoginResult.Failed;
                    return string.Empty;
                }

                if (!string.IsNullOrEmpty(token.RefreshToken))
                {
                    m_RefreshToken = token.RefreshToken;
                }
                string tokenEmail = ApiSession.GetEmailFromSessionId(token.AccessToken);
                m_UserInfo.ActiveEmail = (token.AccessToken.Contains("user=") ? tokenEmail : email)?.ToLowerInvariant();
                m_SupportedMethod = m_SupportedMethod.IsOAuth() ? m_SupportedMethod : SignInType.UsingOAuth;
                m_LoginResult = LoginResult.Success;
                return token.AccessToken;
            }
            catch (Exception ex)
            {
                WorkspacesLogger.Log.Error(ex, "Failed to get OAuth token");
                HandleLoginErrors(ex);
                return string.Empty;
            }
        }

        public string SignInWithServiceAccount(string userEmail, string issuer, int expiresInMinutes, X509Certificate2 cert)
        {
            try
            {
                string token = GetServiceAccountToken(userEmail, issuer, expiresInMinutes, cert);
                m_UserInfo.ActiveEmail = userEmail;
                m_LoginResult = LoginResult.Success;
                return token;
            }
            catch (Exception ex)
            {
                WorkspacesLogger.Log.Error(ex, "Failed to sign in with the service account of {0}", userEmail);
                m_LoginResult = LoginResult.Failed;
                return string.Empty;
            }
        }

        public void LoadServiceAccountSession(string userEmail, string issuer, int expiresInMinutes, X509Certificate2 cert)
        {
            m_UserInfo.ActiveEmail = userEmail;
            Issuer = issuer;
            ExpiresInMinutes = expiresInMinutes;
            Certificate = cert;
            m_SupportedMethod = SignInType.UsingServiceAccount;
        }

        /// <summary>
        /// A token signed (RS256) with the service account's certificate: issuer, user and expiry.
        /// </summary>
        public string GetServiceAccountToken(string userEmail, string issuer, int expiresInMinutes, X509Certificate2 cert)
        {
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            string header = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"RS256\",\"typ\":\"JWT\"}"));
            string payload = Base64Url(Encoding.UTF8.GetBytes(JsonConversion.SerializeObject(new Dictionary<string, object>
            {
                { "iss", issuer },
                { "sub", userEmail },
                { "iat", now },
                { "exp", now + expiresInMinutes * 60L }
            })));
            using (RSA key = cert.GetRSAPrivateKey())
            {
                byte[] signature = key.SignData(Encoding.ASCII.GetBytes(header + "." + payload), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                return header + "." + payload + "." + Base64Url(signature);
            }
        }

        public async Task<string> RefreshIngaSession()
        {
            try
            {
                var request = new DalmeDexRequest(m_Connection);
                string query = GetAccessTokenQuery("refresh_token", m_Connection.ServerUrl + REDIRECT_URI_PATH, null, m_RefreshToken);
                var token = JsonConversion.DeserializeObject<GetOrRefreshAccessTokenResponseJson>(
                    await request.HttpWebRequestGetResponseContent(query, RequestMethod.GET, APIVersion.v3_0).ConfigureAwait(false));
                if (token == null || string.IsNullOrEmpty(token.AccessToken))
                {
                    m_LoginResult = LoginResult.Failed;
                    return string.Empty;
                }
                if (!string.IsNullOrEmpty(token.RefreshToken))
                {
                    m_RefreshToken = token.RefreshToken;
                }
                m_LoginResult = LoginResult.Success;
                return token.AccessToken;
            }
            catch (Exception ex)
            {
                WorkspacesLogger.Log.Error(ex, "Failed to refresh the session");
                HandleLoginErrors(ex);
                return string.Empty;
            }
        }

        public void LoadIngaSession(string sid, string email, string refreshToken)
        {
            m_UserInfo.ActiveEmail = email;
            m_RefreshToken = refreshToken;
            m_SupportedMethod = SignInType.UsingInga;
            if (LoadUserPlanAndVDRsFromServer(sid))
            {
                m_LoginResult = LoginResult.Success;
            }
        }

        /// <summary>
        /// Takes over an existing session id. The result becomes Success only when the user data
        /// loads (or is not asked for); a failed load leaves the previous result.
        /// </summary>
        public void Reload(string sid, string email, bool useServerCertificateValidationCallback, bool loadUserData)
        {
            m_UserInfo.ActiveEmail = email;
            if (!loadUserData || LoadUserPlanAndVDRsFromServer(sid))
            {
                m_LoginResult = LoginResult.Success;
            }
        }

        #endregion

        #region User plan

        /// <summary>
        /// Reads the user's data, plan and policies, then the rooms. The session's token is the
        /// given sid at every caller.
        /// </summary>
        public bool LoadUserPlanAndVDRsFromServer(string sid)
        {
            if (string.IsNullOrEmpty(m_UserInfo.ActiveEmail))
            {
                WorkspacesLogger.Log.Error("No user is currently signed in. Failed to get the user plans from the server.");
                return false;
            }
            WorkspacesLogger.Log.Info("Get: Getting the plans for the email: {0}", m_UserInfo.ActiveEmail);

            try
            {
                if (!m_ServerVersionLoaded)
                {
                    GetSystemProperties();
                }

                UserDataJson userData = m_Session.GetUsersResource().GetUserDataV30(null, true, false, true, false, true, false);
                if (userData == null)
                {
                    WorkspacesLogger.Log.Error("The server sent no user data for {0}", m_UserInfo.ActiveEmail);
                    return false;
                }
                ApplyUserData(userData);

                m_Session.ListAvailableVDRs();

                m_LastUserPlansRefreshTime = DateTime.Now;
                return true;
            }
            catch (Exception ex)
            {
                WorkspacesLogger.Log.Error(ex, "Failed to get the user plans from the server");
                return false;
            }
        }

        public bool LoadOtherUserSettings()
        {
            try
            {
                m_UserInfo.IsActiveDirectoryConfiguredState = m_Session.GetOrganizationsResource().IsActiveDirectorySettingsEnabledV30(new IsActiveDirectorySettingsEnabledJson());
                return true;
            }
            catch (Exception ex)
            {
                WorkspacesLogger.Log.Error(ex, "Failed to get the other user settings from the server");
                return false;
            }
        }

        /// <summary>
        /// Fills the user plan as 003's sign-in does from the same server fields: download modes
        /// and permissions, bandwidth limits, sync capabilities and the exchange and workspace
        /// policies.
        /// </summary>
        private void ApplyUserData(UserDataJson userData)
        {
            UserAbilitiesJson abilities = userData.Abilities ?? new UserAbilitiesJson();
            OrganizationPolicyJson orgPolicies = userData.OrganizationPolicyJson;

            m_UserInfo.UserData = userData;
            m_UserInfo.FullName = userData.FullName;
            m_UserInfo.Guid = userData.UserGuid;
            if (abilities.WorkspacesPolicy?.SupportedTypes != null)
            {
                m_UserInfo.SupportedFileTypes = abilities.WorkspacesPolicy.SupportedTypes.ToArray();
            }

            bool secureTransferNotAllowed = abilities.SecureTransferNotAllowed == true;
            m_UserInfo.ExchangeNonControllableTypesNotAllowed = secureTransferNotAllowed;
            m_UserInfo.WSNonControllableTypesNotAllowed = secureTransferNotAllowed;
            m_UserInfo.IsSecurityTransferNotAllowed = secureTransferNotAllowed;
            m_UserInfo.EnableUploaderAdvancedMode = abilities.EnableAdvancedUploader == true;
            m_UserInfo.SecurityTransferMode = abilities.SecureTransferMode;
            m_UserInfo.IsSecureTransferFileNotConverted = abilities.NoViewerForDownloadOriginal == true;
            m_UserInfo.IsWatermarkDefault = abilities.WatermarkDefaultOff != true;
            m_UserInfo.IsSyncEnabled = userData.UserSyncWorkspaces == true;
            m_UserInfo.IsOutlookSendEnabled = abilities.SendFlavor == true;
            m_UserInfo.EnableDocuSign = abilities.EnableDocuSign == true;
            m_UserInfo.CanCreateSyncWS = userData.OrgCapabilities.Contains(OrgCapabilityType.createLimitedUserWs);
            m_UserInfo.CanDeleteSyncWS = userData.OrgCapabilities.Contains(OrgCapabilityType.softDeleteUserWs);
            m_UserInfo.DefaultExchangePermissions = userData.DefaultExchangePermissions;
            m_UserInfo.OrgSyncPolicy = userData.OrganizationSyncPolicyJson;
            m_UserInfo.OrgPolicies = orgPolicies;
            m_UserInfo.WSPolicies = abilities.WorkspacesPolicy;
            m_UserInfo.ExchangePolicies = abilities.ExchangesPolicy;
            m_UserInfo.CanChangePermissions = userData.CanChangePermissions;
            m_UserInfo.CanShareWithAllDomains = userData.CanShareWithAllDomains;
            m_UserInfo.OrgInternalDomains = userData.OrgInternalDomains?.ToArray();

            // The server's "not allowed" flag wins; otherwise the default is on only when original
            // download is the default and download-off is not set.
            if (secureTransferNotAllowed)
            {
                m_UserInfo.DownloadOriginalMode = PermissionMode.Disabled;
            }
            else if (abilities.DownloadDefaultOriginal == true && abilities.DownloadDefaultOff != true)
            {
                m_UserInfo.DownloadOriginalMode = PermissionMode.Default;
            }
            else
            {
                m_UserInfo.DownloadOriginalMode = PermissionMode.Allowed;
            }

            if (orgPolicies != null)
            {
                if (orgPolicies.AllowDownloadOriginal != null)
                {
                    m_UserInfo.AllowDownloadOriginal = orgPolicies.AllowDownloadOriginal.Value;
                    if (!m_UserInfo.AllowDownloadOriginal)
                    {
                        m_UserInfo.DownloadOriginalMode = PermissionMode.Disabled;
                    }
                    else if (m_UserInfo.DownloadOriginalMode == PermissionMode.Disabled)
                    {
                        m_UserInfo.DownloadOriginalMode = PermissionMode.Allowed;
                    }
                }

                if (orgPolicies.AllowDownloadProtected != null)
                {
                    m_UserInfo.AllowDownloadProtected = orgPolicies.AllowDownloadProtected.Value;
                }

                // A limit of zero or less means no limit.
                if (orgPolicies.EnableBandwidthLimit == true)
                {
                    m_UserInfo.SyncUploadLimit = (orgPolicies.UploadBandwidthLimit ?? 0) <= 0 ? (int?)null : orgPolicies.UploadBandwidthLimit;
                    m_UserInfo.SyncDownloadLimit = (orgPolicies.DownloadBandwidthLimit ?? 0) <= 0 ? (int?)null : orgPolicies.DownloadBandwidthLimit;
                }
            }

            if (abilities.ExchangesPolicy != null)
            {
                if (abilities.ExchangesPolicy.AllowNonControllableFileTypes != null)
                {
                    m_UserInfo.ExchangeNonControllableTypesNotAllowed = !abilities.ExchangesPolicy.AllowNonControllableFileTypes.Value;
                }
                m_UserInfo.ExchangeAutoComplete = abilities.ExchangesPolicy.UseAutoComplete == true;
                m_UserInfo.SimpleShareEnabled = abilities.ExchangesPolicy.EnableSimpleSharing == true;
                m_UserInfo.SimpleShareDefault = abilities.ExchangesPolicy.SimpleSharingDefault == true;
                m_UserInfo.EnableWDSentItems = abilities.ExchangesPolicy.DisableWdSentItems != true;
            }

            if (abilities.WorkspacesPolicy != null)
            {
                if (abilities.WorkspacesPolicy.AllowNonControllableFileTypes != null)
                {
                    m_UserInfo.WSNonControllableTypesNotAllowed = !abilities.WorkspacesPolicy.AllowNonControllableFileTypes.Value;
                }
                m_UserInfo.WSAutoComplete = abilities.WorkspacesPolicy.UseAutoComplete == true;
            }

            if (abilities.NoDownloadControlled == true)
            {
                m_UserInfo.DownloadProtectedMode = PermissionMode.Disabled;
            }
            else if (abilities.DownloadDefaultOriginal == true || abilities.DownloadDefaultOff == true)
            {
                m_UserInfo.DownloadProtectedMode = PermissionMode.Default;
            }
            else
            {
                m_UserInfo.DownloadProtectedMode = PermissionMode.Allowed;
            }
        }

        #endregion

        #region ISignInManager

        public string GetUserFullName()
        {
            return m_UserInfo.FullName;
        }

        public string GetAutoSignInEmail()
        {
            return Settings.Portable.GetStringSafe(AUTO_SIGN_IN_EMAIL, null);
        }

        public bool IsAutoSignInOn()
        {
            return !string.IsNullOrEmpty(GetAutoSignInEmail());
        }

        /// <summary>
        /// Saving null or empty stores an empty string, which turns auto sign-in off.
        /// </summary>
        public void SaveOption_AutoSignIn(string email)
        {
            Settings.Portable.SetString(AUTO_SIGN_IN_EMAIL, !string.IsNullOrEmpty(email) ? email : string.Empty);
        }

        public string[] GetVerifiedEmails()
        {
            try
            {
                return GetVerifiedUsers().Select(user => user.Email).ToArray();
            }
            catch (Exception ex)
            {
                WorkspacesLogger.Log.Debug(ex, "Failed to read the users of the device");
                return null;
            }
        }

        /// <summary>
        /// The users of the device of the user plan; empty without a device id.
        /// </summary>
        public List<AvailableUserInfoJson> GetVerifiedUsers()
        {
            if (string.IsNullOrEmpty(m_UserInfo.DeviceID))
            {
                return new List<AvailableUserInfoJson>();
            }
            var deviceInfo = Send<DeviceInfoJson>(RequestMethod.GET, "/devices/" + m_UserInfo.DeviceID, null);
            return deviceInfo?.AvailableUserInfo ?? new List<AvailableUserInfoJson>();
        }

        public bool IsEmailVerified(string email)
        {
            string[] emails = GetVerifiedEmails();
            return emails != null && emails.Contains(email);
        }

        public void OnSignInCompleted()
        {
            if (null != SignInCompleted)
                SignInCompleted(null, null);
        }

        public void StartSignupWizard()
        {
            Process.Start(m_Connection.ServerUrl + "/signup");
        }

        /// <summary>
        /// Asks the server how this user signs in. Full OAuth comes first, then e-mail OAuth
        /// (servers from 4.6 with an authorization URI), then several methods, then password.
        /// </summary>
        public SignInType GetSignInMethods(string email = null)
        {
            GetSystemProperties();

            var parameters = Send<AuthenticationParametersJson>(RequestMethod.GET,
                "/authentication/parameters?clientId=&userEmail=" + HttpUtility.UrlEncode(email ?? string.Empty), null);
            if (parameters == null)
            {
                return m_SupportedMethod;
            }

            m_AuthUri = parameters.AuthorizationUri;
            m_AccessUri = parameters.AccessTokenUri;
            m_LogoffUri = parameters.LogoutUri;

            if (parameters.IsOauth == true)
            {
                m_SupportedMethod = SignInType.UsingOAuth;
            }
            else if (!string.IsNullOrEmpty(m_AuthUri) && ServerVersion >= MIN_EMAIL_OAUTH_VERSION)
            {
                m_SupportedMethod = SignInType.UsingEmailOverOAuth;
            }
            else if (parameters.AuthenticationMethod == AuthenticationMethod.MULTI_METHODS)
            {
                m_SupportedMethod = SignInType.Mixed;
                m_MultimodeUri = parameters.MultimodeUri;
            }
            else
            {
                m_SupportedMethod = SignInType.UsingPassword;
                if (!string.IsNullOrEmpty(m_UserInfo.DeviceID) && m_UserInfo.UseDeviceIdAuthenticatetion)
                {
                    m_SupportedMethod |= SignInType.UsingDeviceID;
                }
            }
            return m_SupportedMethod;
        }

        public bool BringOAuthBrowserToFront()
        {
            BrowserForm form = m_OAuthBrowserForm;
            if (form == null)
            {
                return false;
            }
            form.BeginInvoke((MethodInvoker)delegate { form.Activate(); });
            return true;
        }

        /// <summary>
        /// Opens the logout page in a browser form on its own thread; it counts as done when the
        /// form closes within 60 seconds.
        /// </summary>
        public bool LogOffOAuth(string accessToken = null)
        {
            if (string.IsNullOrEmpty(m_LogoffUri))
            {
                WorkspacesLogger.Log.Warn("Attempted to log off without a logout Uri");
                return false;
            }

            bool logoutSucceeded = false;
            try
            {
                string logoffUri = m_LogoffUri;
                string redirectUri = null;
                if (!string.IsNullOrEmpty(accessToken))
                {
                    var uriBuilder = new UriBuilder(logoffUri);
                    var query = HttpUtility.ParseQueryString(uriBuilder.Query);
                    redirectUri = m_Connection.ServerUrl + REDIRECT_URI_PATH;
                    query["redirect_uri"] = redirectUri;
                    query["access_token"] = "bearer " + accessToken;
                    uriBuilder.Query = query.ToString();
                    logoffUri = uriBuilder.Uri.ToString();
                }

                Thread t = new Thread(() =>
                {
                    try
                    {
                        Application.Run(new BrowserForm(logoffUri, redirectUri));
                    }
                    catch (Exception ex)
                    {
                        WorkspacesLogger.Log.Error(ex, "Failed to open BrowserForm");
                    }
                });
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                logoutSucceeded = t.Join(60000);
            }
            catch (Exception ex)
            {
                WorkspacesLogger.Log.Error(ex, "Logoff of user: {0}", m_UserInfo.ActiveEmail);
            }
            return logoutSucceeded;
        }

        public bool IsAdminInRoom(string sid, int room)
        {
            WorkspaceInfoJson roomInfo = UserRooms?.Items?.FirstOrDefault(x => x.Id == room.ToString());
            return roomInfo != null && roomInfo.AccessLevel == RoomAccessLevel.ADMIN;
        }

        #endregion

        #region private

        private NewSessionJson CreateSession(CreateSessionJson createSessionJson, bool useServerCertificateValidationCallback)
        {
            var session = Send<NewSessionJson>(RequestMethod.POST, "/sessions/create", createSessionJson, useServerCertificateValidationCallback);
            if (session == null || string.IsNullOrEmpty(session.Ssid))
            {
                throw new BaseException("The server sent no session id");
            }
            return session;
        }

        /// <summary>
        /// ActiveEmail is set only on success, so a failed attempt keeps the previous user.
        /// </summary>
        private string SignedIn(string email, NewSessionJson session, SignInType method)
        {
            m_UserInfo.ActiveEmail = email;
            SetServerVersion(session.ServerVersion, session.ServerRevision);
            m_SupportedMethod = method;
            m_LoginResult = LoginResult.Success;
            return session.Ssid;
        }

        /// <summary>
        /// Maps a failed sign-in to its result. An expired server licence stays
        /// ExpiredServerLicense, whatever the HTTP status.
        /// </summary>
        private void HandleLoginErrors(Exception ex)
        {
            var serverEx = (ex as AggregateException)?.InnerException as ServerException ?? ex as ServerException;
            if (serverEx == null)
            {
                WorkspacesLogger.Log.Error(ex, "Sign-in failed");
                m_LoginResult = LoginResult.Failed;
                return;
            }

            WorkspacesLogger.Log.Warn("Sign-in failed: {0} ({1})", serverEx.Message, serverEx.ServerCode);
            if (serverEx.ServerCode == ServerCodes.EXPIRED_SERVER_LICENSE ||
                serverEx.ServerCode == ApiErrors.ORGANIZATION_LICENSE_EXPIRED.code ||
                serverEx.ServerCode == ApiErrors.LICENSE_EXPIRED.code)
            {
                m_LoginResult = LoginResult.ExpiredServerLicense;
            }
            else if (serverEx.WebExInfo.StatusCode == HttpStatusCode.Forbidden)
            {
                m_LoginResult = LoginResult.LoginFailedOrUserNotExist;
            }
            else if (serverEx.WebExInfo.StatusCode == HttpStatusCode.Unauthorized)
            {
                m_LoginResult = LoginResult.LoginForbidden;
            }
            else if (serverEx.WebExInfo.Status != WebExceptionStatus.ProtocolError)
            {
                m_LoginResult = LoginResult.NetworkFailure;
            }
            else
            {
                m_LoginResult = LoginResult.Failed;
            }
        }

        /// <summary>
        /// The user signs in in the browser form; the code comes back on the redirect URI.
        /// </summary>
        private string GetOAuthCode(string email, string redirectUri)
        {
            string code = null;
            string authUri = m_AuthUri ?? string.Empty;
            authUri += (authUri.Contains("?") ? "&" : "?") + "client_id=" + HttpUtility.UrlEncode(OAUTH_CLIENT_ID) +
                       "&response_type=code&redirect_uri=" + HttpUtility.UrlEncode(redirectUri) +
                       (string.IsNullOrEmpty(email) ? string.Empty : "&login_hint=" + HttpUtility.UrlEncode(email));
            Thread t = new Thread(() =>
            {
                try
                {
                    m_OAuthBrowserForm = new BrowserForm(authUri, redirectUri);
                    m_OAuthBrowserForm.webBrowser.NavigationStarting += (sender, args) =>
                    {
                        if (args.Uri.StartsWith(redirectUri))
                        {
                            code = HttpUtility.ParseQueryString(new Uri(args.Uri).Query)["code"];
                        }
                    };
                    Application.Run(m_OAuthBrowserForm);
                }
                catch (Exception ex)
                {
                    WorkspacesLogger.Log.Error(ex, "Failed to open the OAuth browser form");
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            m_OAuthBrowserForm = null;
            return code;
        }

        private string GetAccessTokenQuery(string grantType, string redirectUri, string code, string refreshToken)
        {
            return m_Connection.ServerApiUrl + "/authentication/token?grant_type=" + grantType +
                   "&client_id=" + HttpUtility.UrlEncode(OAUTH_CLIENT_ID) +
                   "&client_secret=" + HttpUtility.UrlEncode(OAUTH_CLIENT_SECRET) +
                   "&redirect_uri=" + HttpUtility.UrlEncode(redirectUri) +
                   (code == null ? string.Empty : "&code=" + HttpUtility.UrlEncode(code)) +
                   (refreshToken == null ? string.Empty : "&refresh_token=" + HttpUtility.UrlEncode(refreshToken)) +
                   (string.IsNullOrEmpty(m_UserInfo.DeviceID) ? string.Empty : "&device=" + HttpUtility.UrlEncode(m_UserInfo.DeviceID));
        }

        private void GetSystemProperties()
        {
            try
            {
                var properties = Send<SystemPropertiesJson>(RequestMethod.GET, "/systemProperties", null);
                if (properties != null)
                {
                    SetServerVersion(properties.ServerVersion, properties.ServerRevision);
                }
            }
            catch (Exception ex)
            {
                WorkspacesLogger.Log.Warn(ex, "Failed to retrieve system properties");
            }
        }

        /// <summary>
        /// The version is "serverVersion.serverRevision"; a version the server does not send, or
        /// that does not parse, leaves the previous one.
        /// </summary>
        private void SetServerVersion(string serverVersion, int? serverRevision)
        {
            Version version;
            if (!string.IsNullOrEmpty(serverVersion) &&
                Version.TryParse(serverVersion + (serverRevision.HasValue && serverVersion.Count(c => c == '.') < 3 ? "." + serverRevision.Value : string.Empty), out version))
            {
                m_ServerVersion = version;
                m_ServerVersionLoaded = true;
            }
        }

        /// <summary>
        /// One request without token or session callbacks, run off the caller's context; a
        /// failure is thrown as it is (ServerException for an HTTP error).
        /// </summary>
        private T Send<T>(RequestMethod verb, string path, object body, bool useServerCertificateValidationCallback = false)
        {
            var request = new DalmeDexRequest(m_Connection, useServerCertificateValidationCallback);
            string content = body == null ? null : JsonConversion.SerializeObject(body);
            string response = Task.Run(() => request.HttpWebRequestGetResponseContent(m_Connection.ServerApiUrl + path, verb, content,
                DalmeDexRequest.CONTENT_TYPE_JSON, SIGN_IN_TIMEOUT, APIVersion.v3_0)).GetAwaiter().GetResult();
            return response == null ? default(T) : JsonConversion.DeserializeObject<T>(response);
        }

        private static string Base64Url(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        #endregion
    }
}
