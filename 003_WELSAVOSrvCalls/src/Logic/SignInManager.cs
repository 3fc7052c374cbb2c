/*
 * Signs a user in to one server by password, device id or OAuth, and keeps the resulting state:
 * login result, active email, rooms, refresh token, token lifetime and server version.
 * GetSignInMethods reads the server's authentication parameters and system properties and stores
 * the authorization, access and logout URIs. SignInWithOAuth and LogOffOAuth read those URIs, so
 * GetSignInMethods has to run first. Password and device-id sign-ins POST to the session endpoint
 * and return a session id. OAuth sign-in either shows an in-app browser on its own STA thread to
 * get an authorization code or uses a refresh token, then exchanges it for an access token. Once a
 * session exists, Reload or LoadUserPlanAndVDRsFromServer pulls the user data and folds server and
 * organization policies into the shared User object.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using WELSAVO.Interfaces;
using WELSAVO.HTTP.JSON;
using WELSAVO.HTTP.Logic;
using WELSAVO.SrvCalls.UI;
using WELSAVO.SrvCalls.Utils;

namespace WELSAVO.SrvCalls.Logic
{
    /// <summary>
    /// One instance serves one connection and holds per-user state in fields, so the getters always
    /// reflect the most recent sign-in, reload or discovery call.
    /// </summary>
    internal class SignInManager : ISignInManager
    {
        /// <summary>
        /// These three are used only by LogOffOAuth to add the redirect URI and the prefixed access
        /// token to the logout query.
        /// </summary>
        private const string ACCESS_TOKEN_NAME = "access_token";
        private const string REDIRECT_URI_NAME = "redirect_uri";
        private const string ACCESS_TOKEN_PREFIX = "bearer ";

        private const string REDIRECT_URI_PATH = "/plugin/oauth/redirect";
        /// <summary>
        /// The placeholders are {0} the redirect URI, {1} the authorization code, {2} the device id
        /// and {3} the client secret; callers URL-encode each value and append the result to
        /// m_AccessUri.
        /// </summary>
        private const string ACCESS_QUERY_CODE = "?grant_type=authorization_code&client_id=YOUR_CLIENT_ID&redirect_uri={0}&code={1}&device={2}&client_secret={3}";
        /// <summary>
        /// Same layout as ACCESS_QUERY_CODE, except that {1} carries the refresh token instead of
        /// an authorization code.
        /// </summary>
        private const string ACCESS_QUERY_REFRESH = "?grant_type=refresh_token&client_id=YOUR_CLIENT_ID&redirect_uri={0}&refresh_token={1}&device={2}&client_secret={3}";
        private const string REFRESH_TOKEN_NAME = "refresh_token";
        /// <summary>
        /// Sent as the client_secret parameter in both access queries.
        /// </summary>
        private const string OAUTH_CLIENT_SECRET = "YOUR_CLIENT_SECRET";
        /// <summary>
        /// Key of the token lifetime in the token response, parsed as an int into
        /// m_ExpirationTimeInSeconds.
        /// </summary>
        private const string EXPIRY_NAME = "expires_in";

        /// <summary>
        /// Replaced as a whole by LoadUserPlanAndVDRsFromServer and UpdateRooms; IsAdminInRoom
        /// searches only this cached list.
        /// </summary>
        private List<IVDR> m_UserRooms = new List<IVDR>();
        /// <summary>
        /// The constructor overwrites this initial value with InProgress.
        /// </summary>
        private LoginResult m_LoginResult = LoginResult.UnexpectedFailure;
        private NetworkConnectionManager m_Connection = null;
        private User m_UserInfo = null;
        /// <summary>
        /// Stays MinValue until the first successful plan load.
        /// </summary>
        private DateTime m_LastUserPlansRefreshTime = DateTime.MinValue;
        private ISessionCallbacks m_Session = null;
        private Version m_ServerVersion = new Version("1.0.0.0");
        /// <summary>
        /// The three URIs below are filled only by GetSignInMethods and stay null until it runs.
        /// </summary>
        private string m_AuthUri = null;
        private string m_AccessUri = null;
        private string m_MultimodeUri = null;
        /// <summary>
        /// A flags value: the password branch of GetSignInMethods can combine Password with
        /// Automatic.
        /// </summary>
        private SignInType m_AuthMethods = SignInType.None;

        /// <summary>
        /// Set inside the browser thread and cleared after that thread is joined, so it is non-null
        /// only while the OAuth form is being shown.
        /// </summary>
        private OAuthBrowserForm m_OAuthBrowserForm = null;
        public event EventHandler SignInCompleted;
        public event WebBrowserDocumentCompletedEventHandler OAuthDocumentCompleted;

        /// <summary>
        /// These two are set only by GetOAuthAccessToken, and only when the token response contains
        /// the matching key; otherwise the previous values remain.
        /// </summary>
        private string m_RefreshToken = null;
        private int m_ExpirationTimeInSeconds;
        private string m_LogoutUri = null;

        public LoginResult LastLoginResult 
        {
            get {return m_LoginResult;}
            
        }
        
        public List<IVDR> UserRooms 
        {
            get { return m_UserRooms; } 
        }

        public IConnection Connection
        { 
            get { return m_Connection; } 
        }

        public User UserInfo
        { 
            get { return m_UserInfo; } 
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
            get { return m_LogoutUri; }
        }

        public SignInType SupportedMethod
        {
            get { return m_AuthMethods;  }
        }

        /// <summary>
        /// Servers at or above this version that return an authorization URI are given OAuthEmail
        /// sign-in.
        /// </summary>
        private static readonly Version MIN_EMAIL_OAUTH_VERSION = new Version("4.6.0.0");


        public string RefreshToken
        {
            get { return m_RefreshToken; }
        }

        public int ExpiryTimeInSeconds
        {
            get { return m_ExpirationTimeInSeconds; }
        }

        public DateTime LastUserPlansRefreshTime
        {
            get { return m_LastUserPlansRefreshTime; }
        }

        public Version ServerVersion
        {
            get { return m_ServerVersion; }
        }

        public string MultimodeUri
        {
            get { return m_MultimodeUri; }
        }

        /// <summary>
        /// The login result starts as InProgress, and a User is created for the connection's host
        /// name; the callbacks are passed on to requests made with a session id.
        /// </summary>
        public SignInManager(NetworkConnectionManager connection, ISessionCallbacks callbacks)
        {
            m_LoginResult = LoginResult.InProgress;

            m_Connection = connection;
            m_UserInfo = new User(m_Connection.ServerHostName);
            m_Session = callbacks;
        }

        /// <summary>
        /// Return user full name
        /// </summary>
        /// <returns></returns>
        public string GetUserFullName()
        {
            return UserInfo.FullName;
        }

        /// <summary>
        /// send login request to server
        /// </summary>
        /// <param name="email"></param>
        /// <returns>string ssid</returns>
        public string SignInWithDeviceId(string email)
        {
            // Uses the device id already held by m_UserInfo; the result is an empty string on any
            // failure, with the reason in LastLoginResult.
            return LogInWithDeviceID(email, m_UserInfo.DeviceID);
        }

        /// <summary>
        /// send login request to server
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns>string ssid</returns>
        public string SignInWithPassword(string username, string password)
        {
            return SignInWithPassword(username, password, false);
        }
      
        public string SignInWithPassword(string username, string password, bool useServerCertificateValidationCallback)
        {
            return LogInWithPassword(username, password, useServerCertificateValidationCallback);
        }

        /// <summary>
        /// send login request to server
        /// </summary>
        /// <returns>access token</returns>
        public string SignInWithOAuth(string email, string refreshToken = null, bool showUiIfRefreshFails = false)
        {
            Logger.Log.Debug("About to start OAuth session with server: {0}, email: {1}, refresh token: {2}, showUI: {3}", Connection.ServerHostName,email,TokenLogHelper.CensorRefreshToken(refreshToken),showUiIfRefreshFails);

            // The same redirect URI goes to the browser form and into the token request, and the
            // two must match for the code exchange.
            string redirectUri = Connection.ServerUrl + REDIRECT_URI_PATH;
            string oauthAccessQuery = string.Empty;
            // With no refresh token the user has to sign in interactively through the browser form
            // to obtain an authorization code.
            if (string.IsNullOrEmpty(refreshToken))
            {
                // WinForms browser controls need an STA thread with a message loop;
                // Application.Run blocks until the form closes, and Join below blocks the caller,
                // so the whole sign-in is synchronous.
                Thread t = new Thread(() =>
                {
                    try
                    {
                        Logger.Log.Debug("About to open OAuthBrowserForm");
                        m_OAuthBrowserForm = new OAuthBrowserForm(m_AuthUri, UserInfo.DeviceID, redirectUri, email);
                        m_OAuthBrowserForm.StartPosition = FormStartPosition.CenterScreen;

                        // Page-load events are forwarded to OAuthDocumentCompleted subscribers;
                        // the handler is detached once the form's loop ends.
                        m_OAuthBrowserForm.DocumentCompleted += inappBrowser_DocumentCompleted;
                        System.Windows.Forms.Application.Run(m_OAuthBrowserForm);
                        m_OAuthBrowserForm.DocumentCompleted -= inappBrowser_DocumentCompleted;
                    }
                    catch (Exception inbrEx)
                    {
                        Logger.Log.ErrorException("Failed to open OAuthBrowserForm", inbrEx);
                    }

                });

                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                t.Join();

                // A failure inside the thread only logs the error. If the form constructor threw,
                // m_OAuthBrowserForm may still be null, which counts as no code.
                string code = m_OAuthBrowserForm?.Code;
                // Clearing the field makes BringOAuthBrowserToFront a no-op after the form has
                // closed.
                m_OAuthBrowserForm = null;
                // An empty code means the user closed the form or the form failed, so the sign-in
                // fails without a token request.
                if (string.IsNullOrEmpty(code))
                {
                    m_LoginResult = LoginResult.UnexpectedFailure;
                    return string.Empty;
                }

                oauthAccessQuery = m_AccessUri + string.Format(ACCESS_QUERY_CODE, HttpUtility.UrlEncode(redirectUri), HttpUtility.UrlEncode(code), HttpUtility.UrlEncode(UserInfo.DeviceID), HttpUtility.UrlEncode(OAUTH_CLIENT_SECRET));
            }
            else
            {
                // The refresh path skips the browser; if the exchange fails and
                // showUiIfRefreshFails is set, GetOAuthAccessToken calls back into this method
                // without a refresh token.
                oauthAccessQuery = m_AccessUri + string.Format(ACCESS_QUERY_REFRESH, HttpUtility.UrlEncode(redirectUri), HttpUtility.UrlEncode(refreshToken), HttpUtility.UrlEncode(UserInfo.DeviceID), HttpUtility.UrlEncode(OAUTH_CLIENT_SECRET));
            }
            

            // The refresh token and the UI flag are passed on so that the token exchange can
            // decide whether to retry interactively.
            return GetOAuthAccessToken(oauthAccessQuery, email, refreshToken,showUiIfRefreshFails);
        }

        public string GetOAuthAccessToken(string accessRequestUri, string email, string refreshToken)
        {
            // This public overload never falls back to the browser UI when a refresh fails.
            return GetOAuthAccessToken(accessRequestUri, email, refreshToken, false);
        }

        /// <summary>
        /// Brings OAuth browser to front
        /// </summary>
        public void BringOAuthBrowserToFront()
        {
            // The form exists only while an interactive OAuth sign-in is running, hence the null
            // check.
            if (null != m_OAuthBrowserForm)
                m_OAuthBrowserForm.SetFocus();
        }

        public void Reload(string sid, string email)
        {
            Reload(sid, email, false);
        }

        /// <summary>
        /// send reload request to server
        /// </summary>
        /// <param name="sid"></param>
        /// <returns></returns>
        public void Reload(string sid, string email, bool useServerCertificateValidationCallback)
        {
            // The active email is set first because the plan load refuses to run without one; the
            // login result becomes Success only if the load succeeds and is otherwise left
            // unchanged.
            m_UserInfo.ActiveEmail = email;
            if (LoadUserPlanAndVDRsFromServer(sid,useServerCertificateValidationCallback))
            {
                m_LoginResult = LoginResult.Success;
            }
        }

        public bool IsAutoSignInOn()
        {
            // Any non-empty saved email counts as auto sign-in being on.
            return string.IsNullOrEmpty(LoadOption_AutoSignIn()) ? false : true;
        }

        public string GetAutoSignInEmail()
        {
            return LoadOption_AutoSignIn();
        }

        /// <summary>
        /// Save Auto Sign In user email for next run.
        /// </summary>
        /// <param name="email"></param>
        public void SaveOption_AutoSignIn(string email)
        {
            // A null or empty email is stored as an empty string, which turns auto sign-in off;
            // the setting is saved at once.
            Settings.Portable["AutoSignInEmail"] = !String.IsNullOrEmpty(email) ? email : string.Empty;
            Settings.Portable.Save();
        }

        /// <summary>
        /// sign-in with default user
        /// </summary>
        /// <returns></returns>
        public string AutoSignIn()
        {
            // LoadOption_AutoSignIn returns null when nothing is saved, and in that case the
            // method returns an empty string without contacting the server.
            string email = LoadOption_AutoSignIn();

            if (null != email)
            {
                return SignInWithDeviceId(email);
            }

            return string.Empty;
        }

        /// <summary>
        /// Notify auto sign in was done.
        /// </summary>
        public void OnSignInCompleted()
        {
            // The event is raised with a null sender and null arguments.
            if (null != SignInCompleted)
                SignInCompleted(null, null);
        }

        public string[] GetVerifiedEmails()
        {
            // Stays null when the device lookup throws; IsEmailVerified treats null as not
            // verified.
            string[] emails = null;

            try
            {
                emails = GetVerifiedUsers().Select(user => user.email).ToArray();
            }
            catch (Exception ex)
            {
                Logger.Log.Debug("Failed to login with default user", ex);
            }

            return emails;
        }

        public List<IUserDetails> GetVerifiedUsers()
        {
            Logger.Log.Info("Post: Logging with device id default user.");
            // GetDeviceInfo returns null when no device id is known, which gives an empty list
            // here.
            var deviceInfo = GetDeviceInfo();

            if (deviceInfo == null || deviceInfo.AvailableUserInfo == null)
                return new List<IUserDetails>();

            var availableUsers = deviceInfo.AvailableUserInfo;
            if (availableUsers == null)
                return new List<IUserDetails>();

            return availableUsers.Cast<IUserDetails>().ToList();
        }

        public void StartSignupWizard()
        {
            // Opens the server's signup page with the system's default handler for the URL.
            Process.Start(m_Connection.ServerUrl + "/signup");
        }

        /// <summary>
        /// Get sign-in methods from server.
        /// </summary>
        /// <returns>The result hold information about sign-in methods from server.</returns>
        /// 
        public SignInType GetSignInMethods(string email = null)
        {
            // The server version has to be fresh before the OAuthEmail test below; if the call
            // fails it is only logged, and the previous version is kept.
            GetSystemProperties();

            
            var uri = m_Connection.ServerApiUrl + "/authentication/parameters";

            if (!string.IsNullOrEmpty(email))
            {
                // The email is an optional, URL-encoded filter for the parameters the server
                // returns.
                uri += "?userEmail=" + HttpUtility.UrlEncode(email);
            }

            var request = new DalmeDexRequest(m_Connection);

            Logger.Log.Info("Get: retrieve auth params from server");
            // Request or parse errors are not caught here and reach the caller before any field is
            // changed.
            var json = request.HttpWebRequestGetResponseContent(uri, RequestMethod.GET, APIVersion.vN, System.Net.Cache.RequestCacheLevel.BypassCache);
            var response = AuthParamsResponse.CreateFromJson(json);

            // These URIs are stored whatever branch is chosen below and may be null.
            m_AuthUri = response.authorizationUri;
            m_AccessUri = response.accessTokenUri;
            m_LogoutUri = response.logoutUri;
                        

            // The order decides the result. isOauth wins. Next comes OAuthEmail, when an auth URI
            // exists and the version is at least 4.6.0.0. Then MULTI_METHODS, and password is the
            // fallback. For example, a 4.5 server with an auth URI and MULTI_METHODS gets
            // MultiMethod.
            if (response.isOauth)
            {
                m_AuthMethods = SignInType.OAuth;
            }
            
            else if (!string.IsNullOrEmpty(m_AuthUri) && ServerVersion >= MIN_EMAIL_OAUTH_VERSION)
            {
                m_AuthMethods = SignInType.OAuthEmail;
            }
            else if (response.authenticationMethod == "MULTI_METHODS")
            {
                m_AuthMethods = SignInType.MultiMethod;
                // m_MultimodeUri is assigned only in this branch, so other branches keep any
                // earlier value.
                m_MultimodeUri = response.multimodeUri;
            }
            else
            {
                m_AuthMethods = SignInType.Password;
                // Device-id sign-in is offered next to password only when a device id exists and
                // the user allows device-id authentication.
                if (!string.IsNullOrEmpty(m_UserInfo.DeviceID) && m_UserInfo.UseDeviceIdAuthenticatetion)
                {
                    m_AuthMethods = m_AuthMethods | SignInType.Automatic;
                }
            }

            return m_AuthMethods;
        }

        /// <summary>
        /// check if email is verified.
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public bool IsEmailVerified(string email)
        {
            // Membership is tested with List.Contains, which compares strings exactly and is
            // case-sensitive.
            string [] emails = GetVerifiedEmails();

            if (emails == null)
                return false;

            List<string> verifiedEmails = emails.ToList<string>();
            Logger.Log.Debug("Received {0} verified mails. {1} was{2} among them", verifiedEmails.Count, email, verifiedEmails.Contains(email) ? string.Empty : " not");
            return verifiedEmails.Contains(email);
        }

        /// <summary>
        /// Returns true when no device id existed and a new device was created and written to the
        /// cookie, and false when the user was added to the existing device.
        /// </summary>
        public bool AuthenticateUser(string email, string name, bool forEngine = false)
        {
            bool deviceNotFound = false;
            var useChrome = IsChromeBrowserDefault();
            // Without Chrome as the default browser, Adobe Flash is required; the Flash cookie
            // directory must also be found, or the method throws before any server call.
            if (!useChrome && !AuthenticationCookie.IsAdobeFlashInstalled())
            {
                throw new NoFlashInstalledException();
            }

            if (AuthenticationCookie.GetFlashCookiesPath(useChrome) == null)
            {
                throw new NoCookieDirException();
            }

            if (string.IsNullOrEmpty(m_UserInfo.DeviceID))
            {
                deviceNotFound = true;
                // CreateDevice returns the device id assigned by the server, and RestoreCookie
                // writes it into the authentication cookie.
                var deviceId = CreateDevice(email, name);
                RestoreCookie(deviceId, forEngine);
            }
            else
            {
                AddUser(email, m_UserInfo.DeviceID, name);
            }

            return deviceNotFound;
        }

        public static bool IsChromeBrowserDefault()
        {

            bool isChromeDefault = false;
            try
            {
                // Reads the default value of the StartMenuInternet key; a missing key or value
                // throws inside the try, so the result stays false. Any value containing "chrome",
                // in any case, counts.
                string strBrowser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Clients\StartmenuInternet\").GetValue("") as string;
                if (strBrowser.ToLower().Contains("chrome"))
                    isChromeDefault = true;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Caught an exception while trying to find default browser", ex);
            }
            return isChromeDefault;
        }

        public void RestoreCookie(string deviceId, bool forEngine = false)
        {
            // An existing cookie is reused; a new one is created only when none is found, under
            // the same Flash rule as AuthenticateUser, and the engine state is set in both cases.
            AuthenticationCookie authCoockie = new AuthenticationCookie(Connection.ServerUrl);
            authCoockie.InitCookie();
            if (!authCoockie.IsFound)
            {
                var isDefaultBrowserChrome = IsChromeBrowserDefault();
                if (!isDefaultBrowserChrome && !AuthenticationCookie.IsAdobeFlashInstalled())
                {
                    throw new NoFlashInstalledException();
                }
                authCoockie.CreateCookie(deviceId, forEngine);

            }
            authCoockie.SetEngineInstalledState(forEngine);
        }

        public bool IsFlashInstalled()
        {
            return AuthenticationCookie.IsAdobeFlashInstalled();
        }
        
        public bool IsAdminInRoom(string sid, int room)
        {
            // Only the cached UserRooms are consulted, with no server call; a missing room or any
            // access level other than administrator gives false.
            IVDR vdrInfo = UserRooms.FirstOrDefault(x => x.Id == room);
            if (null == vdrInfo || vdrInfo.AccessLevel != RoomAccessLevel.administrator)
            {
                return false;
            }
            return true;
        }

        public bool LoadUserPlanAndVDRsFromServer(string sid)
        {
            return LoadUserPlanAndVDRsFromServer(sid, false);
        }
        
        public bool LoadUserPlanAndVDRsFromServer(string sid,bool useServerCertificateValidationCallback)
        {
            // ActiveEmail is set by a successful sign-in or by Reload; without it no request is
            // made.
            if (string.IsNullOrEmpty(m_UserInfo.ActiveEmail))
            {
                Logger.Log.Error("No user is currently signed in. Failed to get the user plans from the server.");
                return false;
            }
            Logger.Log.Info("Post: Getting the plans for the email: " + m_UserInfo.ActiveEmail);

            string serverAddress = m_Connection.ServerApiUrl;
            // Without an '@' in ActiveEmail, both the suffix and the prefix are the whole email.
            string emailSuffix = m_UserInfo.ActiveEmail.Substring(m_UserInfo.ActiveEmail.IndexOf('@') + 1);
            string emailPrefix = m_UserInfo.ActiveEmail.Split('@')[0];
            // Requests sync and workspace policy data, without tag classifications, in non-admin
            // mode.
            string getPlansUrl = serverAddress + "/users/userdata/?" +
                                 "includeTagsClassifications=false" +
                                 "&includeSyncData=true" +
                                 "&includeWorkspacePolicyData=true" +
                                 "&adminMode=false";

            try
            {
                // This request carries the session id and the session callbacks, unlike the
                // discovery requests.
                var response = new UserPlansResponse(new DalmeDexRequest(m_Connection, sid, m_Session, useServerCertificateValidationCallback)
                                    .HttpWebRequestGetResponseContent(getPlansUrl, RequestMethod.GET, APIVersion.vN, System.Net.Cache.RequestCacheLevel.BypassCache));

                // The cached room list is replaced entirely by the rooms in the response.
                m_UserRooms = response.Rooms;
                m_UserInfo.FullName = response.FullName;

                m_UserInfo.Guid = response.Guid;

                // Three flags start from the same server value below; the exchange and workspace
                // ones may be overridden later by their own policies.
                m_UserInfo.SupportedFileTypes = response.GetSupportedFileTypes();

                m_UserInfo.SecureTransferFileTypes = response.GetSecureTransferFileTypes();

                m_UserInfo.ExchangeNonControllableTypesNotAllowed = response.GetSecurityTransferNotAllowed();

                m_UserInfo.WSNonControllableTypesNotAllowed = response.GetSecurityTransferNotAllowed();

                m_UserInfo.IsSecurityTransferNotAllowed = response.GetSecurityTransferNotAllowed();

                m_UserInfo.EnableUploaderAdvancedMode = response.ServerResponse.enableAdvancedUploader;

                m_UserInfo.SecurityTransferMode = response.ServerResponse.secureTransferMode;

                m_UserInfo.IsSecureTransferFileNotConverted = response.ServerResponse.noViewerForDownloadOriginal;

                // The server sends the opposite flag, so it is negated here.
                m_UserInfo.IsWatermarkDefault = !response.ServerResponse.watermarkDefaultOff;

                m_UserInfo.IsSyncEnabled = response.ServerResponse.syncFlavor;

                m_UserInfo.IsOutlookSendEnabled = response.ServerResponse.sendFlavor;

                m_UserInfo.CanCreateSyncWS = response.Capabilities.Contains(OrgCapabilityType.createLimitedUserWs);

                m_UserInfo.CanDeleteSyncWS = response.Capabilities.Contains(OrgCapabilityType.softDeleteUserWs);

                m_UserInfo.DefaultExchangePermissions = response.DefaultExchangePermissions;

                m_UserInfo.OrgSyncPolicy = response.OrganizationSyncPolicy;


                // DownloadOriginalMode takes the first match: NotAllowed if secure transfer is not
                // allowed, DefaultOn if default-original is set and default-off is not, else
                // DefaultOff.
                if (response.ServerResponse.secureTransferNotAllowed)
                {
                    m_UserInfo.DownloadOriginalMode = PermissionMode.NotAllowed;
                }
                else if (response.ServerResponse.downloadDefaultOriginal && !response.ServerResponse.downloadDefaultOff)
                {
                    m_UserInfo.DownloadOriginalMode = PermissionMode.DefaultOn;
                }
                else
                {
                    m_UserInfo.DownloadOriginalMode = PermissionMode.DefaultOff;
                }

                // The organization policy can override the server-derived mode; when the policy or
                // its AllowDownloadOriginal value is null, AllowDownloadOriginal keeps its
                // previous value.
                if (response.OrgPolicies != null)
                {
                    if (response.OrgPolicies.AllowDownloadOriginal != null)
                    {
                        m_UserInfo.AllowDownloadOriginal = response.OrgPolicies.AllowDownloadOriginal.Value;
                        if (!m_UserInfo.AllowDownloadOriginal)
                        {
                            m_UserInfo.DownloadOriginalMode = PermissionMode.NotAllowed;
                        }
                        else
                        {
                            // if orgPolicy allows downloading the original, and permissions are explicitly disabled from server, we have to enable again.
                            if (m_UserInfo.DownloadOriginalMode == PermissionMode.NotAllowed)
                            {
                                // For example, secureTransferNotAllowed true with an org policy
                                // allowing downloads first gives NotAllowed, then DefaultOff here.
                                m_UserInfo.DownloadOriginalMode = PermissionMode.DefaultOff;
                            }
                        }
                    }

                    if (response.OrgPolicies.AllowDownloadProtected != null)
                    {
                        m_UserInfo.AllowDownloadProtected = response.OrgPolicies.AllowDownloadProtected.Value;
                    }

                    // Limits apply only when bandwidth limiting is enabled; a value of zero or
                    // less becomes null, meaning no limit, so 0 gives null and 512 stays 512.
                    if ((response.OrgPolicies.EnableBandwidthLimit != null) && (response.OrgPolicies.EnableBandwidthLimit.Value))
                    {
                        m_UserInfo.SyncUploadLimit = response.OrgPolicies.UploadBandwidthLimit.Value <= 0 ? (int?)null : response.OrgPolicies.UploadBandwidthLimit;
                        m_UserInfo.SyncDownloadLimit = response.OrgPolicies.DownloadBandwidthLimit.Value <= 0 ? (int?)null : response.OrgPolicies.DownloadBandwidthLimit;
                    }
                }

                if (response.ServerResponse.exchangesPolicy != null)
                {
                    if (response.ServerResponse.exchangesPolicy.allowNonControllableFileTypes != null)
                    {
                        // This overrides the value set from GetSecurityTransferNotAllowed above.
                        m_UserInfo.ExchangeNonControllableTypesNotAllowed = !response.ServerResponse.exchangesPolicy.allowNonControllableFileTypes.Value;
                    }
                    // Missing booleans default to false, except EnableWDSentItems, which defaults
                    // to true and is the negation of disableWdSentItems.
                    m_UserInfo.ExchangeAutoComplete = (response.ServerResponse.exchangesPolicy.useAutoComplete == null ? false : response.ServerResponse.exchangesPolicy.useAutoComplete.Value);
                    m_UserInfo.SimpleShareEnabled = (response.ServerResponse.exchangesPolicy.enableSimpleSharing == null ? false : response.ServerResponse.exchangesPolicy.enableSimpleSharing.Value);
                    m_UserInfo.SimpleShareDefault = (response.ServerResponse.exchangesPolicy.simpleSharingDefault == null ? false : response.ServerResponse.exchangesPolicy.simpleSharingDefault.Value);
                    m_UserInfo.EnableWDSentItems = ((response.ServerResponse.exchangesPolicy.disableWdSentItems == null) ? true : !response.ServerResponse.exchangesPolicy.disableWdSentItems.Value);
                }


                if (response.ServerResponse.workspacesPolicy != null)
                {
                    if (response.ServerResponse.workspacesPolicy.allowNonControllableFileTypes != null)
                    {
                        m_UserInfo.WSNonControllableTypesNotAllowed = !response.ServerResponse.workspacesPolicy.allowNonControllableFileTypes.Value;
                    }
                    m_UserInfo.WSAutoComplete = (response.ServerResponse.workspacesPolicy.useAutoComplete == null ? false : response.ServerResponse.workspacesPolicy.useAutoComplete.Value);
                }

                // DownloadProtectedMode is NotAllowed if controlled download is off, DefaultOn if
                // default-original or default-off is set, else DefaultOff; AllowDownloadProtected
                // does not affect it.
                if (response.ServerResponse.noDownloadControlled)
                {
                    m_UserInfo.DownloadProtectedMode = PermissionMode.NotAllowed;
                }
                else if (response.ServerResponse.downloadDefaultOriginal || response.ServerResponse.downloadDefaultOff)
                {
                    m_UserInfo.DownloadProtectedMode = PermissionMode.DefaultOn;
                }
                else
                {
                    m_UserInfo.DownloadProtectedMode = PermissionMode.DefaultOff;
                }

                // Local time, recorded only after every field has been assigned.
                m_LastUserPlansRefreshTime = DateTime.Now;

                return true;
            }
            catch (ServerException serverEx)
            {
                // On any failure the fields assigned before it keep their new values, and the
                // refresh time is not updated.
                string innerEx = serverEx.InternalException.ToString();
                Logger.Log.LogException(NLog.LogLevel.Error, innerEx, serverEx);
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log.LogException(NLog.LogLevel.Error, ex.Message, ex);
                return false;
            }
        }

        public DeviceInfo GetDeviceInfo()
        {
            Logger.Log.Info("Post: Logging with device id default user.");

            var serverAddress = m_Connection.ServerApiUrl;
            // The device id comes from the User created for this server; without it no request is
            // made and null is returned.
            var userDefault = m_UserInfo.DeviceID;

            if (string.IsNullOrEmpty(userDefault))
            {
                Logger.Log.Error("Failed to find device id in authentication cookie for " + serverAddress);
                return null;
            }

            var serviceUrl = serverAddress + "/devices/" + userDefault;

            var request = new DalmeDexRequest(m_Connection);
            var response = request.HttpWebRequestGetResponseContent(serviceUrl, RequestMethod.GET, APIVersion.vN, System.Net.Cache.RequestCacheLevel.BypassCache);

            return DeviceInfo.CreateFromJson(response);
        }

        public bool LogOffOAuth(string accessToken)
        {
            bool logoutSucceeded = false;
            // The logout URI comes only from GetSignInMethods.
            if (string.IsNullOrEmpty(m_LogoutUri))
            {
                Logger.Log.Warn("Attempted to log off without a logout Uri");
                return logoutSucceeded;
            }

            try
            {
                //if we have a valid access token, pass it to the logoff query string
                string logoffUri = m_LogoutUri;
                string redirectUri = null;
                if (!string.IsNullOrEmpty(accessToken))
                {
                    // The redirect URI and the prefixed access token are merged into the URI's
                    // existing query. ToString URL-encodes the result, so the space after "bearer"
                    // becomes '+'. The rebuilt query, with its leading '?', is appended to the
                    // logout URI.
                    var uriBuilder = new UriBuilder(logoffUri);

                    //will ignore the multiple query parameter option of the same name - we assume one of each
                    NameValueCollection query = HttpUtility.ParseQueryString(uriBuilder.Query);
                    redirectUri = Connection.ServerUrl + REDIRECT_URI_PATH;
                    query[REDIRECT_URI_NAME] = redirectUri;
                    query[ACCESS_TOKEN_NAME] = ACCESS_TOKEN_PREFIX + accessToken;

                    uriBuilder.Query = query.ToString();

                    logoffUri = m_LogoutUri + uriBuilder.Query;
                }

                // The logout page runs in its own STA thread with a message loop, as the OAuth
                // browser does; redirectUri stays null when no access token was given.
                Thread t = new Thread(() =>
                {
                    try
                    {
                        BrowserForm bf = new BrowserForm(logoffUri, redirectUri);

                        
                        System.Windows.Forms.Application.Run(bf);
                    }
                    catch (Exception inbrEx)
                    {
                        Logger.Log.ErrorException("Failed to open BrowserForm", inbrEx);
                    }
                    
                });

                t.SetApartmentState(ApartmentState.STA);
                t.Start();

                // Waits up to 60000 ms. Success means only that the form's thread ended in time,
                // not that the server confirmed the logout; on timeout the thread keeps running
                // and false is returned.
                if (t.Join(60000))
                {
                    logoutSucceeded = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Logoff of user: {0}", m_UserInfo.ActiveEmail), ex);
            }
            return logoutSucceeded;
        }

        /// <summary>
        /// Sends webserver command to get the list of rooms
        /// </summary>
        /// <param name="sid"></param>
        /// <returns>list of rooms</returns>
        private List<IVDR> GetRooms(string sid)
        {
            // Starts empty, so a response with no "items" key gives an empty list.
            var retVal = (new List<RoomInfo>()).Cast<IVDR>().ToList();
            // actual request to web server
            string serverAddress = m_Connection.ServerApiUrl;
            string serviceUrl = serverAddress + "/rooms?adminMode=false";

            var response = new DalmeDexRequest(m_Connection, sid, m_Session).HttpWebRequestGetResponseContent(serviceUrl, RequestMethod.GET, APIVersion.vN, System.Net.Cache.RequestCacheLevel.BypassCache);

            // MaxJsonLength is raised so that a large room list isn't rejected by the serializer's
            // default size limit.
            var jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = Int32.MaxValue };
            var result = jsSerializer.DeserializeObject(response) as Dictionary<string, object>;

            if (result.ContainsKey("items"))
            {
                foreach (var iroom in result["items"] as object[])
                {
                    var aroom = iroom as Dictionary<string, object>;
                    // Enum.Parse and Int32.Parse throw on values they can't read, and the
                    // exception reaches the caller.
                    IVDR room = new RoomInfo()
                    {
                        AccessLevel = (RoomAccessLevel)Enum.Parse(typeof(RoomAccessLevel), aroom["accessLevel"] as string),
                        Id = Int32.Parse(aroom["id"] as string),
                        Name = aroom["name"] as string
                    };

                    retVal.Add(room);
                }
            }


            return retVal;
        }

        private void AddUser(string email, string deviceId, string name)
        {
            var uri = m_Connection.ServerApiUrl + "/devices/" + deviceId + "/addUser";
            // The response is parsed only to check it; the device it names is not used.
            var json = new DeviceOperationRequest(deviceId, email, name).ToString();

            var request = new DalmeDexRequest(m_Connection);
            var response = request.HttpWebRequestGetResponseContent(uri, RequestMethod.POST, json, "application/json", 60, APIVersion.vN, System.Net.Cache.RequestCacheLevel.BypassCache);
            NewDeviceResponse.CreateFromJson(response);
        }

        private string CreateDevice(string email, string name)
        {
            var uri = m_Connection.ServerApiUrl + "/devices/create";
            // An empty device id asks the server to create a new device, whose id is returned.
            var json = new DeviceOperationRequest(string.Empty, email, name).ToString();

            var request = new DalmeDexRequest(m_Connection);
            var response = request.HttpWebRequestGetResponseContent(uri, RequestMethod.POST, json, "application/json", 60, APIVersion.vN, System.Net.Cache.RequestCacheLevel.BypassCache);
            return NewDeviceResponse.CreateFromJson(response).device;
        }

        /// <summary>
        /// Load option: AutoSignIn.
        /// </summary>
        /// <returns></returns>
        private string LoadOption_AutoSignIn()
        {
            // A null default lets callers tell a missing setting from a saved empty one.
            return Settings.Portable.GetStringSafe("AutoSignInEmail", null);
        }

        /// <summary>
        /// Sends Login request to web server, based on deviceID. This is the automatic login.
        /// </summary>
        /// <returns></returns>
        private string LogInWithDeviceID(string email, string deviceid)
        {
            // The session is requested with the device id and an empty password. Server errors are
            // mapped by HandleLoginErrors, and any other exception becomes UnexpectedFailure.
            Logger.Log.Info("Post: Logging in with device " + deviceid + " and email " + email + ".");

            try
            {
                string serverAddress = m_Connection.ServerApiUrl;
                string serviceUrl = serverAddress + "/sessions/create";

                var request = new DalmeDexRequest(m_Connection);
                var data = new CreateSessionRequest(deviceid,email,string.Empty);
                var response = CreateSessionResponse.CreateFromJson(request.HttpWebRequestGetResponseContent(serviceUrl, RequestMethod.POST, data.ToString(), "application/json", 60, APIVersion.vN, System.Net.Cache.RequestCacheLevel.BypassCache));

                m_UserInfo.ActiveEmail = email;
                m_LoginResult = LoginResult.Success;
                return response.ssid;
            }
            catch (ServerException wex)
            {
                HandleLoginErrors(wex);
                return string.Empty;
            }
            catch (Exception)
            {
                m_LoginResult = LoginResult.UnexpectedFailure;
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends Login request to web server.
        /// </summary>
        /// <returns></returns>
        private string LogInWithPassword(string email, string password)
        {
            return LogInWithPassword(email, password, false);
        }

        private string LogInWithPassword(string email, string password,bool useServerCertificateValidationCallback)
        {
            Logger.Log.Info("Post: Logging in with " + email + " and the user's password.");

            string serverAddress = m_Connection.ServerApiUrl;
            string serviceUrl = serverAddress + "/sessions/create";

            // The request is built outside the try, so an exception from its constructor reaches
            // the caller.
            var request = new DalmeDexRequest(m_Connection,useServerCertificateValidationCallback);
            var data = new CreateSessionRequest(null, email, password);
            string result = string.Empty;

            try
            {
                var response = CreateSessionResponse.CreateFromJson(request.HttpWebRequestGetResponseContent(serviceUrl, RequestMethod.POST, data.ToString(), "application/json", 60, APIVersion.vN, System.Net.Cache.RequestCacheLevel.BypassCache));
                m_UserInfo.ActiveEmail = email;
                m_LoginResult = LoginResult.Success;
                result = response.ssid;
                // A password session may be created without the sign-in type query, which is
                // where the server version is otherwise read.
                GetSystemProperties();
            }
            catch (ServerException wex)
            {
                HandleLoginErrors(wex);
                result = string.Empty;
            }
            catch (Exception)
            {
                m_LoginResult = LoginResult.UnexpectedFailure;
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// 403 gives UserPasswordInvalid, 401 gives None, and every other status gives
        /// UnexpectedFailure.
        /// </summary>
        private void HandleLoginErrors(ServerException webex)
        {
            m_LoginResult = LoginResult.UnexpectedFailure;

            if (webex.WebExInfo.StatusCode == HttpStatusCode.Forbidden)
            {
                m_LoginResult = LoginResult.UserPasswordInvalid;
                return;
            }
            if (webex.WebExInfo.StatusCode == HttpStatusCode.Unauthorized)
            {
                m_LoginResult = LoginResult.None;
                return;
            }

            m_LoginResult = LoginResult.UnexpectedFailure;
        }

        private void inappBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The event is raised only when at least one handler is attached.
            if(null != OAuthDocumentCompleted)
                OAuthDocumentCompleted(sender, e);
        }

        internal void UpdateRooms(ListRoomsResponse listRoomsResponse)
        {
            // Replaces the cached rooms with the items of a list-rooms response.
            m_UserRooms = listRoomsResponse.RoomsInfo.items.Cast<IVDR>().ToList(); 
        }

        /// <summary>
        /// Splits the request URI on '&amp;' and masks the refresh_token and client_secret values
        /// before logging. For example, "u?grant_type=x&amp;refresh_token=R&amp;device=D" keeps its
        /// other parts and has R censored. The first part holds the path and "?grant_type", so it
        /// is never masked.
        /// </summary>
        private static string CensorRefreshRequest(string api)
        {
            var result = new StringBuilder();
            foreach (var str in api.Split('&'))
            {
                if (str.StartsWith("refresh_token=",StringComparison.InvariantCultureIgnoreCase))
                {
                    result.Append("refresh_token=");
                    result.Append(TokenLogHelper.CensorRefreshToken(str.Substring("refresh_token=".Length)));
                }
                else if(str.StartsWith("client_secret",StringComparison.InvariantCultureIgnoreCase))
                {
                    result.Append("client_secret=");
                    result.Append(TokenLogHelper.CensorRefreshToken(str.Substring("client_secret=".Length)));
                }
                else
                {
                    result.Append(str);
                }
                result.Append("&");
            }

            // Drops the '&' added after the last part; an empty input yields one empty part and
            // comes back empty.
            result.Remove(result.Length - 1, 1);

            return result.ToString();
        }

        private static string CensorJsonResponse(string json)
        {
            // Null passes through. A missing token key or unparseable JSON throws inside the try
            // and is logged as the placeholder text.
            if (json == null)
            {
                return null;
            }

            try
            {
                var jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                var oauthResult = jsSerializer.DeserializeObject(json) as Dictionary<string, object>;
                oauthResult[ACCESS_TOKEN_NAME] = TokenLogHelper.CensorAccessToken((string) oauthResult[ACCESS_TOKEN_NAME]);
                oauthResult[REFRESH_TOKEN_NAME] = TokenLogHelper.CensorAccessToken((string)oauthResult[REFRESH_TOKEN_NAME]);

                return jsSerializer.Serialize(oauthResult);
            }
            catch(Exception ex)
            {
                Logger.Log.WarnException("Can't censor json response", ex);
                return "<censored json>";
            }
        }

        private string GetOAuthAccessToken(string accessRequestUri, string email, string refreshToken = null, bool showUiIfRefreshFails = false)
        {
            string accessToken = string.Empty;
            try
            {
                Logger.Log.Debug(string.Format("Attempting to refresh token at URI {0}", CensorRefreshRequest(accessRequestUri)));
                var webToken = WebRequest.Create(accessRequestUri) as HttpWebRequest;
                string responseFromServer = null;
                var remoteEP = new IPEndPoint(new IPAddress(0), 0);
                webToken.ServicePoint.BindIPEndPointDelegate = (servicePoint, remoteEndPoint, retryCount) =>
                {
                    remoteEP = remoteEndPoint;
                    return null;
                };

                // GetResponse throws WebException for error statuses and timeouts; the catch below
                // sorts them.
                using (WebResponse webTokenResponse = webToken.GetResponse())
                {
                    responseFromServer = new StreamReader(webTokenResponse.GetResponseStream()).ReadToEnd();

                    Logger.Log.Info("Got token response {0} from IP: {1}", CensorJsonResponse(responseFromServer), remoteEP.Address.ToString());
                }

                var jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                var oauthResult = jsSerializer.DeserializeObject(responseFromServer) as Dictionary<string, object>;
                // A missing access_token key throws, which leads to UnexpectedFailure.
                accessToken = oauthResult["access_token"].ToString();

                // The email is taken from the access token itself, between "user=" and the next
                // '&'. If "user=" is absent, or no '&' follows and Substring throws, the catch
                // below treats it as UnexpectedFailure.
                if (accessToken.IndexOf("user=") == -1)
                    throw new FormatException("The access token holds no user field");
                int emailStartIndex = accessToken.IndexOf("user=") + 5;
                int emailEndIndex = accessToken.IndexOf('&', emailStartIndex);
                string userEmail = accessToken.Substring(emailStartIndex, emailEndIndex - emailStartIndex);
                userEmail = HttpUtility.UrlDecode(userEmail);

                m_UserInfo.ActiveEmail = userEmail != null ? userEmail.ToLowerInvariant() : null;
                // The refresh token and the expiry are optional; when absent, the values from an
                // earlier exchange remain.
                if (oauthResult.ContainsKey(REFRESH_TOKEN_NAME))
                {
                    m_RefreshToken = oauthResult[REFRESH_TOKEN_NAME].ToString();
                }
                if (oauthResult.ContainsKey(EXPIRY_NAME))
                {
                    m_ExpirationTimeInSeconds = int.Parse(oauthResult[EXPIRY_NAME].ToString());
                }

                m_LoginResult = LoginResult.Success;
            }
            catch (Exception ex)
            {
                var webEx = ex as WebException;
                // Only a timeout counts as a network error; every other failure, including parse
                // errors, is UnexpectedFailure.
                if (webEx != null && WebExceptionStatus.Timeout == webEx.Status)
                {
                    m_LoginResult = LoginResult.NetworkConnectionError;
                    Logger.Log.ErrorException("Failed to get OAuth token due to network errors", ex);
                }
                else
                {
                    m_LoginResult = LoginResult.UnexpectedFailure;
                    Logger.Log.ErrorException("Failed to get OAuth token", ex);
                }
            }

            //if we failed to get token, try again with UI
            if ((m_LoginResult != LoginResult.Success) && !string.IsNullOrEmpty(refreshToken) && showUiIfRefreshFails)
            {
                // The retry passes no refresh token, so it goes through the browser and can't
                // recurse again.
                return SignInWithOAuth(email, null);
            }

            return accessToken;
        }

        private void GetSystemProperties()
        {
            try
            {
                var request = new DalmeDexRequest(m_Connection);
                var uri = m_Connection.ServerApiUrl + "/systemProperties";
                var json = request.HttpWebRequestGetResponseContent(uri, RequestMethod.GET, System.Net.Cache.RequestCacheLevel.BypassCache);
                var jser = new System.Web.Script.Serialization.JavaScriptSerializer();

                var response = jser.Deserialize<SystemPropertiesResponse>(json);
                // The version is "serverVersion.serverRevision"; for example "4.6.0" and "12" give
                // 4.6.0.12. More than four parts, or a missing value, throws and is only logged,
                // keeping the previous version.
                m_ServerVersion = new Version(response.serverVersion + "." + response.serverRevision);
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("Failed to retrieve system properties", ex);
            }
        }
    }
}
