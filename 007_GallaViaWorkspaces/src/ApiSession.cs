/*
 * Holds one signed-in session against a Workspaces server. It owns a NetworkConnectionManager and
 * a SignInManager, keeps the current access token in m_SessionID, and passes itself and the
 * connection to the resource wrappers it creates. The StartSession and LoadExisting methods sign
 * in through the SignInManager and store the token only when LastLoginResult is Success, then
 * optionally load the user plan. As ISessionCallbacks it receives expired tokens, connectivity
 * changes, server time, socket errors and header hooks from request code, and SessionIdExpired
 * renews the token with the sign-in method last used.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Logger;
using GallaVia.Workspaces.Resource;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace GallaVia.Workspaces
{
    /// <summary>
    /// This class represents all API commands as a session with the server
    /// </summary>
    public class ApiSession : ISessionCallbacks, IDisposable
    {
        /// <summary>
        /// Empty string means no token. Connected and GetToken read it, and a failed renewal resets
        /// it to empty.
        /// </summary>
        private string m_SessionID = string.Empty;
        private List<string> m_FoldersInServer = new List<string>();
        /// <summary>
        /// Guards only m_IsUploading.
        /// </summary>
        private object m_MyLock = new object();
        private bool m_IsUploading;
        private object m_SentBytesLock = new object();
        private float m_CurrentUploadSpeed;
        private object m_SpeedLock = new object();
        private long m_CurrentSentBytes;
        private object m_ConnectionLock = new object();
        private object m_ServerTimeLock = new object();
        /// <summary>
        /// Changed under m_ConnectionLock by LostConnectionToTheInternet and
        /// EstablishedConnectionToTheInternet, and only on a real change of state.
        /// </summary>
        private bool m_ConnectedToTheInternet;
        private SignInManager m_SignInManager;
        private object m_RenewLock = new object();
        /// <summary>
        /// Caps set by SetNetworkBandwidthLimit, where null means the user set no cap.
        /// SyncDownloadLimit and SyncUploadLimit combine them with the plan's caps.
        /// </summary>
        private int? m_SyncDownloadUserLimit = null;
        private int? m_SyncUploadUserLimit = null;

        /// <summary>
        /// SetServerTime records these as a pair: the server's time and the local clock at the
        /// moment it was recorded. A caller can derive the offset between the two from them.
        /// </summary>
        private DateTime m_LastServerTime;
        private DateTime m_LastLocalTime;
        private DateTime m_LastSignInTime;

        // Store password in memory, in order to support sign in with password after session renewal
        private string m_Password;

        /// <summary>
        /// ListAvailableVDRs compares SignInManager.ServerVersion with these. Below 5.5.0 it uses
        /// the older room list call, and below 8.0.0 it keeps only explicit rooms.
        /// </summary>
        private readonly Version NEW_LIST_ROOM_SERVER_VERSION = new Version(5, 5, 0);
        private readonly Version IMPLICIT_FLAG_SERVER_VERSION = new Version(8, 0, 0);

        internal NetworkConnectionManager m_Connection { get; set; }
        public event SessionRestartEventHandler SessionExpired;
        public event SessionUpdatedEventHandler SessionSignInInfoChanged;
        public event SessionUpdatedEventHandler ConnectionEstablished;
        public event SessionUpdatedEventHandler ConnectionLost;
        public event ProxyAuthReqEventHandler ProxyAuthenticationRequired;
        public event SocketExceptionEventHandler SocketExceptionCaught;
        public event HeadersEventHandler BeforeSendRequest;

        /// <summary>
        /// This will be the name of the key used in User Data Browsing to store information about the Rooms
        /// for which the user has enabled "Sync to Windows" as well as hidden rooms
        /// </summary>
        private const string ROOM_LIST_KEY = "WindowsSyncedRooms";
        /// <summary>
        /// Query key that ExtractDeviceId looks for in the access token.
        /// </summary>
        private const string DEVICE_PARAM = "device";

        /// <summary>
        /// SessionID - This is the ID that represents user session after connection (or reconnection)
        /// to the Server. Required for further API calls to the Server.
        /// </summary>
        public String SessionID
        {
            // String.Copy hands out a distinct string instance. The setter stores the given
            // reference as is.
            get { return String.Copy(m_SessionID); }
            set { m_SessionID = value; }
        }

        /// <summary>
        /// Precede API with calling TestConnection before calling the API
        /// </summary>
        public bool Connected
        {
            get 
            {
                // Both conditions must hold: a token without a reported connection, or a
                // connection without a token, reads as not connected.
                return m_ConnectedToTheInternet && !String.IsNullOrEmpty(m_SessionID);
            }
        }

        public string ActiveEmail
        {
            // Stored on the SignInManager's UserInfo, the same object that UserPlan returns.
            get { return m_SignInManager.UserInfo.ActiveEmail; }
            set { m_SignInManager.UserInfo.ActiveEmail = value; }
        }

        public IConnection Connection
        {
            get { return m_Connection; }
        }

        public ISignInManager SignInManager
        {
            get
            {
                return m_SignInManager;
            }
        }

        public bool GlobalDownloadPermission { get; set; }

        public bool IsUploading
        {
            get
            {
                lock (m_MyLock)
                {
                    return m_IsUploading;
                }
            }

            set
            {
                lock (m_MyLock)
                {
                    m_IsUploading = value;
                }
            }
        }

        public IUserPlan UserPlan
        {
            get { return m_SignInManager.UserInfo; }
        }

        public long SentBytes
        {
            get { return m_CurrentSentBytes; }
        }

        public float UploadSpeed
        {
            get { return m_CurrentUploadSpeed; }
        }

        public DateTime LastUserPlansRefreshTime
        {
            get { return m_SignInManager.LastUserPlansRefreshTime; }
        }

        public int? SyncUploadLimit
        {
            get
            {
                // When both caps are set the smaller one wins, otherwise whichever one is set.
                // Example: plan 500 and user 300 give 300; user null and plan 500 give 500; both
                // null give null.
                if (UserPlan.SyncUploadLimit != null && m_SyncUploadUserLimit != null)
                {
                    return Math.Min((int)UserPlan.SyncUploadLimit, (int)m_SyncUploadUserLimit);
                }
                if (m_SyncUploadUserLimit != null)
                {
                    return m_SyncUploadUserLimit;
                }
                if (UserPlan.SyncUploadLimit != null)
                {
                    return UserPlan.SyncUploadLimit;
                }
                return null;
            }
        }

        public int? SyncDownloadLimit
        {
            get
            {
                // Same rule as SyncUploadLimit, applied to the download caps.
                if (UserPlan.SyncDownloadLimit != null && m_SyncDownloadUserLimit != null)
                {
                    return Math.Min((int)UserPlan.SyncDownloadLimit, (int)m_SyncDownloadUserLimit);
                }
                if (m_SyncDownloadUserLimit != null)
                {
                    return m_SyncDownloadUserLimit;
                }
                if (UserPlan.SyncDownloadLimit != null)
                {
                    return UserPlan.SyncDownloadLimit;
                }
                return null;
            }
        }


        public ApiSession(string serverUrl, string subDomainHost = null)
        {
            if (!serverUrl.Contains("http://") && !serverUrl.Contains("https://"))
            {
                serverUrl = "https://" + serverUrl;
            }

            // These ServicePointManager settings are process-wide, so they affect every
            // HttpWebRequest-based connection in the application, not only this session. They
            // allow up to 200 concurrent connections per endpoint, keep idle service points alive
            // forever (-1 is Timeout.Infinite), and permit TLS 1.0, 1.1 and 1.2.
            ServicePointManager.DefaultConnectionLimit = 200;
            ServicePointManager.MaxServicePointIdleTime = -1;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            m_Connection = new NetworkConnectionManager(serverUrl, subDomainHost);

            // The SignInManager keeps a reference to this session. Every sign-in method here reads
            // its outcome back from LastLoginResult.
            m_SignInManager = new SignInManager(this);
        }


        public LoginResult StartSessionWithDeviceId(string email, bool updateUserPlan = true)
        {
            // The token is stored and the sign-in time stamped only on Success. On any other
            // result m_SessionID keeps its previous value and the result is returned as is.
            String accessToken = m_SignInManager.SignInWithDeviceId(email);
            if (m_SignInManager.LastLoginResult == LoginResult.Success)
            {
                m_SessionID = accessToken;
                m_LastSignInTime = System.DateTime.Now;
                if (updateUserPlan)
                {
                    m_SignInManager.LoadUserPlanAndVDRsFromServer(accessToken);
                }
            }

            return m_SignInManager.LastLoginResult;
        }

        public LoginResult StartSessionWithServiceAccount(string userEmail, string issuer, int expiresInMinutes, X509Certificate2 cert, bool updateUserPlan = true)
        {
            String accessToken = m_SignInManager.SignInWithServiceAccount(userEmail, issuer, expiresInMinutes, cert);
            if (m_SignInManager.LastLoginResult == LoginResult.Success)
            {
                m_SessionID = accessToken;
                m_LastSignInTime = System.DateTime.Now;
                // RenewSession later reads Issuer, ExpiresInMinutes and Certificate back from the
                // SignInManager to sign in again as the same service account.
                m_SignInManager.LoadServiceAccountSession(userEmail, issuer, expiresInMinutes, cert);
                if (updateUserPlan)
                {
                    m_SignInManager.LoadUserPlanAndVDRsFromServer(accessToken);
                }
            }

            return m_SignInManager.LastLoginResult;
        }

        //  It is important to note here that ET part of OAuth can be executed only one time.
        //  If calling to the StartSessionWithOAuth() is successful, the return value is VALID
        //  Access Token, which is saved and used for further API calls as part of the session.
        //  Later on, if SessionExpired event and callback are triggered, the integration MUST
        //  use the saved Refresh Token for cruiting new Access Token and authenticating new session.

        public LoginResult StartSessionWithOAuth(string email, string refreshToken,
            bool showUiIfRefreshFails, bool shouldGetSignInMethods, bool updateUserPlan = true)
        {
            // Fetching the sign-in methods is optional. RenewSession skips it, and also skips the
            // plan load, by passing false for both.
            if (shouldGetSignInMethods)
            {
                m_SignInManager.GetSignInMethods(email);
            }
            String accessToken = m_SignInManager.SignInWithOAuth(email, refreshToken, showUiIfRefreshFails);
            // Starts true, so a failed sign-in or a call with updateUserPlan false returns
            // LastLoginResult. It turns false only when the plan load ran and failed.
            bool vdrListLoaded = true;
            if (m_SignInManager.LastLoginResult == LoginResult.Success) // Success! - Set VDR session object with the new access token (session id)
            {
                m_SessionID = accessToken;
                // Example: a token containing "device=d1" yields "d1", which replaces
                // UserPlan.DeviceID. A token without that key leaves the stored DeviceID
                // unchanged.
                var deviceId = ExtractDeviceId(m_SessionID);
                if (!string.IsNullOrEmpty(deviceId))
                {
                    this.UserPlan.DeviceID = deviceId;
                }

                // Whatever DeviceID is now set, whether just extracted or set earlier, is appended
                // in quotes. With DeviceID "d1" the session becomes the token followed by ,
                // device_code="d1". The plan load below still receives the bare accessToken.
                if (!String.IsNullOrEmpty(m_SignInManager.UserInfo.DeviceID))
                {
                    //the "device_code" is for OneClick flow
                    m_SessionID += ", device_code=\"" + m_SignInManager.UserInfo.DeviceID + "\""; //need be fit the old session id style, local device login server will parse the device_code to add Device_Id into access token
                }
                m_LastSignInTime = System.DateTime.Now;
                if (updateUserPlan)
                {
                    vdrListLoaded = m_SignInManager.LoadUserPlanAndVDRsFromServer(accessToken);
                }
            }

            // A failed plan load after sign-in reports PartialFailure. The exception is
            // ExpiredServerLicense, which is passed through unchanged.
            if (!vdrListLoaded && m_SignInManager.LastLoginResult != LoginResult.ExpiredServerLicense)
            {
                return LoginResult.PartialFailure;
            }
            return m_SignInManager.LastLoginResult;
        }

        public LoginResult StartSessionWithOAuth(string email, string refreshToken = null, bool showUiIfRefreshFails = false)
        {
            // Shorthand that always fetches sign-in methods and loads the user plan.
            return StartSessionWithOAuth(email, refreshToken, showUiIfRefreshFails, true, true);
        }

        public LoginResult StartSessionWithPassword(string username, string password, bool updateUserPlan = true)
        {
            return StartSessionWithPassword(username, password, false, updateUserPlan);
        }

        private string ExtractDeviceId(String m_SessionID)
        {
            try
            {
                // ParseQueryString splits on '&' and '=', so "user=a&device=d1" gives device "d1".
                // A missing key returns null, and any parse exception is logged and also returns
                // null.
                NameValueCollection arguments = HttpUtility.ParseQueryString(m_SessionID);
                if (arguments.AllKeys.Contains(DEVICE_PARAM))
                {
                    return arguments[DEVICE_PARAM];
                }
                return null;
            }
            catch
            {
                WorkspacesLogger.Log.Warn("Could not find device in access token");
                return null;
            }
        }

        public LoginResult StartSessionWithPassword(string username, string password, bool useServerCertificateValidationCallback, bool updateUserPlan = true)
        {
            String accessToken = m_SignInManager.SignInWithPassword(username, password, useServerCertificateValidationCallback);
            if (m_SignInManager.LastLoginResult == LoginResult.Success) // Success! - Set VDR session object with the new access token (session id)
            {
                // Kept only after a successful sign-in, so RenewSession can reuse it.
                m_Password = password;
                m_SessionID = accessToken;
                m_LastSignInTime = System.DateTime.Now;
                if (updateUserPlan)
                {
                    m_SignInManager.LoadUserPlanAndVDRsFromServer(accessToken);
                }
            }

            return m_SignInManager.LastLoginResult;
        }

        public async Task<LoginResult> RestartIngaSession(bool updateUserPlan = true)
        {
            // As in the synchronous variants, the refreshed token replaces m_SessionID only on
            // Success.
            String accessToken = await m_SignInManager.RefreshIngaSession();
            if (m_SignInManager.LastLoginResult == LoginResult.Success) // Success! - Set VDR session object with the new access token (session id)
            {
                m_SessionID = accessToken;
                m_LastSignInTime = System.DateTime.Now;
                if (updateUserPlan)
                {
                    m_SignInManager.LoadUserPlanAndVDRsFromServer(accessToken);
                }
            }

            return m_SignInManager.LastLoginResult;
        }

        /// <summary>
        /// Empty body. SessionIdExpired and Dispose both call it.
        /// </summary>
        public void EndSession()
        {
        }


        public bool LogOff()
        {
            bool toReturn = false;
            // The server-side logoff path depends on the sign-in method. Token invalidation
            // through the Sessions resource then runs in every case; its outcome does not change
            // the return value, which comes only from the first step.
            if (this.SignInManager.SupportedMethod.IsOAuth())
            {
                toReturn = this.SignInManager.LogOffOAuth(this.SessionID);
            }
            else
            {
                toReturn = LogOffDeviceId();
            }
            LogOffAndInvalidateTokens();
            return toReturn;
        }

        public bool LogOffDeviceId()
        {
            bool toReturn = false;

            // Both the email and the device id are needed to address the device record. If either
            // is missing, an error is logged and false is returned without any server call.
            if(string.IsNullOrEmpty(ActiveEmail))
            {
                WorkspacesLogger.Log.Error("Attempted to log off without an active email");
                return toReturn;
            }
            else if(string.IsNullOrEmpty(UserPlan.DeviceID))
            {
                WorkspacesLogger.Log.Error("Attempted to log off without a Device Id");
                return toReturn;
            }
            try
            {
                string domain = ActiveEmail.Substring(ActiveEmail.IndexOf('@') +1);
                string username = ActiveEmail.Substring(0, ActiveEmail.IndexOf('@'));
                GetDevicesResource().DeleteUserV30(domain, UserPlan.DeviceID, username);
                WorkspacesLogger.Log.Debug("Logging off user {0}", ActiveEmail);
                toReturn = true;
            }
            catch (Exception e)
            {
                WorkspacesLogger.Log.Error(e, "Logoff of user: {0}, on device: {1}", ActiveEmail, UserPlan.DeviceID);
            }
            
            return toReturn;
        }

        public void LoadExistingSession(string sessionId)
        {
            // Discards the LoginResult, always loads user data, and does not use the certificate
            // validation callback.
            LoadExistingSession(sessionId, false, true);
        }

        public LoginResult LoadExistingSession(string sessionId, bool useServerCertificateValidationCallback, bool loadUserData = true)
        {
            // GetEmailFromSessionId parses the email for the reload from the token itself. The
            // email is null when the token has no "user=" part.
            this.m_SessionID = String.Copy(sessionId);
            var email = GetEmailFromSessionId(SessionID);
            m_SignInManager.Reload(this.SessionID, email, useServerCertificateValidationCallback, loadUserData);
            m_LastSignInTime = System.DateTime.Now;
            return m_SignInManager.LastLoginResult;
        }

        public LoginResult LoadExistingIngaSession(string accessToken, string refreshToken)
        {
            // Unlike LoadExistingSession, the token is stored without String.Copy, and the refresh
            // token is passed to the SignInManager as well.
            this.m_SessionID = accessToken;
            var email = GetEmailFromSessionId(this.SessionID);
            m_SignInManager.LoadIngaSession(this.SessionID, email, refreshToken);
            m_LastSignInTime = System.DateTime.Now;
            return m_SignInManager.LastLoginResult;
        }
        #region Workspaces
        public bool TestConnection()
        {
            // Only a NoError result marks the session as connected. Other errors leave the flag as
            // it was, and the return value also requires a non-empty SessionID.
            var connectionResult = m_Connection.TestConnectionSettings();
            if (connectionResult == ConnectionError.NoError)
            {
                EstablishedConnectionToTheInternet();
            }

            return Connected;
        }


        public ItemListJson<WorkspaceInfoJson> ListAvailableVDRs(bool requireSubfolderInformation = false)
        {
            var sinceNewListRoomServerVersion = SignInManager.ServerVersion >= NEW_LIST_ROOM_SERVER_VERSION;
            var implicitManagerFlagExist = SignInManager.ServerVersion >= IMPLICIT_FLAG_SERVER_VERSION;

            var isAdminMode = false; // on the client we don't want to request admin rooms
            var shouldAddExternalData = true;

            List<WorkspaceInfoJson> workspaceList;
            if (!sinceNewListRoomServerVersion)
            {
                workspaceList = this.GetWorkspacesResource().ListRoomsV30(null, shouldAddExternalData, isAdminMode, true, true).Items;
            }
            else
            {
                var roomsByType = this.GetWorkspacesResource().ListRoomsByTypeV30(new ListRoomsByTypeJson()
                {
                    IsAdminMode = isAdminMode,
                    ShouldAddExternalData = shouldAddExternalData,
                    GetImplicitlyPermittedRooms = false,
                    RequireSubfolderInformation = requireSubfolderInformation
                }).Items;
                // Converts the typed result to WorkspaceInfoJson, so both branches yield the same
                // list type.
                workspaceList = roomsByType.Select(x => x.ToWorkspaceInfoJson()).ToList();
            }

            if (!implicitManagerFlagExist)
            {
                // Below 8.0.0 only rooms whose ExplicitRoom equals true are kept.
                workspaceList = workspaceList.Where(x => x.ExplicitRoom == true).ToList();
            }

            var result = new ItemListJson<WorkspaceInfoJson>(workspaceList.Count(), workspaceList);
            ((SignInManager) this.SignInManager).UserRooms = result;

            return result;
        }

        public HashSet<int> GetWindowsSyncedRoomsFromBrowsingData()
        {
            // Reads the user's browsing data entry stored under ROOM_LIST_KEY, whose value is a
            // comma-separated list of room ids.
            var userBrowsingData = GetUsersResource().ListUserBrowsingDataV30().Items;
            var windowsSyncedRoomData = userBrowsingData?.FirstOrDefault(x => x.Key == ROOM_LIST_KEY);
            // Empty pieces are skipped, so "3,17,,42" becomes {3, 17, 42}. A missing entry or a
            // null list gives an empty set. int.Parse throws on any piece that is not a number.
            var userRoomIds = windowsSyncedRoomData?.Value.Split(new[] { ',' }).Where(x => !string.IsNullOrEmpty(x)).Select(x => int.Parse(x));
            return userRoomIds == null ? new HashSet<int>() : new HashSet<int>(userRoomIds);
        }

        public bool RefreshLoggedUserPlan()
        {
            // Reloads the plan with the current token. The bool comes straight from the
            // SignInManager.
            return m_SignInManager.LoadUserPlanAndVDRsFromServer(SessionID);
        }

        public bool RefreshLoggedUserOtherSettings()
        {
            return m_SignInManager.LoadOtherUserSettings();
        }

        #endregion
        public void UpdateUploadSpeed(float speed)
        {
            lock (m_SpeedLock)
            {
                m_CurrentUploadSpeed = speed;
            }
        }

        /// <summary>
        /// Adds to a running total that nothing here resets. SentBytes returns that total.
        /// </summary>
        public void UpdateBytesSent(long bytes)
        {
            lock (m_SentBytesLock)
            {
                m_CurrentSentBytes += bytes;
            }
        }

        /// <summary>
        /// Called when a request finds its token expired. Returns Pending when another thread is
        /// already renewing or the token has already changed, and raises SessionExpired only on
        /// Failure.
        /// </summary>
        public RestartStatus SessionIdExpired(String oldSid)
        {
            EndSession();
            RestartStatus status = RenewSession(oldSid);
            if (status == RestartStatus.Failure)
            {
                ReportSessionEnded();
            }

            return status;
        }

        public void LostConnectionToTheInternet()
        {
            // The flag changes under the lock, but the event is raised after the lock is released,
            // so a handler never runs while m_ConnectionLock is held.
            bool report = false;
            lock (m_ConnectionLock)
            {
                if (m_ConnectedToTheInternet == true)
                {
                    m_ConnectedToTheInternet = false;
                    report = true;
                }
            }

            if (report == true)
            {
                // If we cannot notify, then we should not modify the value
                bool success = this.ReportConnectionLost();
                if (success == false)
                {
                    lock (m_ConnectionLock)
                    {
                        m_ConnectedToTheInternet = true;
                    }
                }
            }
        }

        public void ReportProxyAuthenticationRequired()
        {
            // Raised only if at least one handler is attached; otherwise the call does nothing.
            if (null != this.ProxyAuthenticationRequired)
            {
                this.ProxyAuthenticationRequired(this);
            }
        }

        public void EstablishedConnectionToTheInternet()
        {
            // Mirror of LostConnectionToTheInternet: only a change from false to true raises
            // ConnectionEstablished.
            bool report = false;
            lock (m_ConnectionLock)
            {
                if (m_ConnectedToTheInternet == false)
                {
                    m_ConnectedToTheInternet = true;
                    report = true;
                }
            }

            if (report == true)
            {
                // If we cannot notify, then we should not modify the value
                bool success = this.ReportConnectionEstablished();
                if (success == false)
                {
                    lock (m_ConnectionLock)
                    {
                        m_ConnectedToTheInternet = false;
                    }
                }
            }
        }

        public void SetServerTime(DateTime serverTime)
        {
            lock (m_ServerTimeLock)
            {
                // Both values are stored under one lock, so GetServerTime always returns a
                // matching pair. Example: a recorded server time 5 seconds ahead of the local time
                // means the server time now is about the local time now plus 5 seconds.
                m_LastLocalTime = DateTime.Now;
                m_LastServerTime = serverTime;
            }
        }

        public void GetServerTime(out DateTime lastServerTime, out DateTime lastLocalTime)
        {
            lock (m_ServerTimeLock)
            {
                lastLocalTime = m_LastLocalTime;
                lastServerTime = m_LastServerTime;
            }
        }

        public void BeforeSendingRequest(WebHeaderCollection webHeaderCollection)
        {
            // Lets subscribers add or change headers in the collection of an outgoing request.
            if(this.BeforeSendRequest != null)
            {
                this.BeforeSendRequest(this, webHeaderCollection);
            }
        }

        public string GetToken()
        {
            // Returns a copy of the current token through SessionID, including any appended
            // device_code part.
            return this.SessionID;
        }

        public void CaughtSocketException(SocketException socketException)
        {
            if(this.SocketExceptionCaught != null)
            {
                this.SocketExceptionCaught(this, socketException);
            }
        }

        public void WaitForRenewal()
        {
            // Acquiring and releasing m_RenewLock blocks the caller until a RenewSession on
            // another thread leaves its locked region. It returns at once when no renewal holds
            // the lock.
            lock (m_RenewLock)
            {

            }
        }

        #region Resource Getters

        /// <summary>
        /// Each getter builds a new wrapper on every call, sharing this session's connection and
        /// passing the session as its callbacks.
        /// </summary>
        public Authentication GetAuthenticationResource()
        {
            return new Authentication(m_Connection, this);
        }

        public Files GetFilesResource()
        {
            return new Files(m_Connection, this);
        }

        public IManageWorkspaces GetIManageWorkspacesResource()
        {
            return new IManageWorkspaces(m_Connection, this);
        }

        public Notifications GetNotificationsResource()
        {
            return new Notifications(m_Connection, this);
        }

        public OneDriveManagement GetOneDriveManagementResource()
        {
            return new OneDriveManagement(m_Connection, this);
        }

        public Organizations GetOrganizationsResource()
        {
            return new Organizations(m_Connection, this);
        }

        public Sessions GetSessionsResource()
        {
            return new Sessions(m_Connection, this);
        }

        public SharePoint GetSharePointResource()
        {
            return new SharePoint(m_Connection, this);
        }

        public SystemProperties GetSystemPropertiesResource()
        {
            return new SystemProperties(m_Connection, this);
        }

        public TransientWorkspaces GetTransientWorkspacesResource()
        {
            return new TransientWorkspaces(m_Connection, this);
        }

        public Users GetUsersResource()
        {
            return new Users(m_Connection, this);
        }

        public Resource.Workspaces GetWorkspacesResource()
        {
            return new Resource.Workspaces(m_Connection, this);
        }

        public Search GetSearchResource()
        {
            return new Search(m_Connection, this);
        }

        public Items GetItemsResource()
        {
            return new Items(m_Connection, this);
        }

        public Devices GetDevicesResource()
        {
            return new Devices(m_Connection, this);
        }

        public GoogleDrive GetGoogleDriveResource()
        {
            return new GoogleDrive(m_Connection, this);
        }

        public CIFS GetCIFSResource()
        {
            return new CIFS(m_Connection, this);
        }

        public ConversionDocumentsResource GetConversionDocumentsResource()
        {
            return new ConversionDocumentsResource(m_Connection, this);
        }

        public Iapp GetIappResource()
        {
            return new Iapp(m_Connection, this);
        }

        public Logs GetLogsResource()
        {
            return new Logs(m_Connection, this);
        }

        public onlineViewer GetOnlineViewerResource()
        {
            return new onlineViewer(m_Connection, this);
        }

        public SAML GetSAMLResource()
        {
            return new SAML(m_Connection, this);
        }

        public SearchServerDocumentsResource GetSearchServerDocumentsResource()
        {
            return new SearchServerDocumentsResource(m_Connection, this);
        }

        public WOPIResource GetWOPIResource()
        {
            return new WOPIResource(m_Connection, this);
        }

        /// <summary>
        /// This method returns class that is responsible for the upload
        /// </summary>
        /// <returns></returns>
        public UploadManager GetUploadManager()
        {
            // Takes only the session, not the connection.
            return new UploadManager(this);
        }

        /// <summary>
        /// This method returns class that is responsible for the download
        /// </summary>
        /// <returns></returns>
        public DownloadManager GetDownloadManager()
        {
            return new DownloadManager(this);
        }

        #endregion

        public void SetNetworkBandwidthLimit(int? download, int? upload)
        {
            // Passing null for either value clears that user cap, leaving only the plan's cap, if
            // any.
            m_SyncDownloadUserLimit = download;
            m_SyncUploadUserLimit = upload;
        }

        #region protected

        // this method parses the email from the access token part of the session ID
        // sometimes, server doesn't returns the email (as it was not a part of response)
        // and the next code line is used to retreive email
        // vulnerability - it is expected the format of user=email&
        // or user=email&pt
        public static string GetEmailFromSessionId(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            int userIndex = id.IndexOf("user=");
            if (userIndex == -1)
            {
                return null;
            }
            // 5 is the length of "user=".
            int beginIndex = userIndex + 5;
            int endIndex = id.IndexOf("&", beginIndex);
            if (endIndex == -1)
            {
                endIndex = id.IndexOf("&pt");
            }
            if (endIndex == -1)
            {
                endIndex = id.Length;
            }
            int len = endIndex - beginIndex;
            var email = HttpUtility.UrlDecode(id.Substring(beginIndex, len));
            return email;
        }

        private String DownloadBuffer(String path, RequestCacheLevel cacheLevel)
        {
            var request = new DalmeDexRequest(m_Connection);

            String uri = m_Connection.ServerUrl + "/" + path;

            // Blocks on .Result until the asynchronous request completes, so exceptions arrive
            // wrapped in an AggregateException.
            String response = request.HttpWebRequestGetResponseContent(uri, RequestMethod.GET, cacheLevel).Result;
            return response;
        }

        protected void ListFoldersInRoom(int roomId, bool getSubDirs, ref List<FolderJson> list)
        {
            // The count logged is that of the list passed in, taken before the list is replaced by
            // the SubFolders of the room's folder tree.
            WorkspacesLogger.Log.Info("Response: There are {0} folders.", list.Count);
            list = GetWorkspacesResource().GetFolderTreeV30(roomId.ToString(), null).SubFolders;
        }

        protected void ListEntitiesForWorkspaces(int roomId, ref List<RoomEntityJson> list)
        {
            WorkspacesLogger.Log.Info("Post: Listing the permitted entities in workspace {0}", roomId.ToString());

            // The room id is sent as a string. The caller's list is replaced, not appended to.
            var response = GetWorkspacesResource().EntityListV30(roomId.ToString());
            list = response.Items;
            WorkspacesLogger.Log.Info("Response: There are {0} entities.", list.Count);
        }

        void LogOffAndInvalidateTokens()
        {
            try
            {
                // Failures are logged and swallowed, so LogOff still returns the result of its
                // earlier step.
                GetSessionsResource().LogoutV30();
                WorkspacesLogger.Log.Debug("Logging off user {0} and invalidating tokens", ActiveEmail);
            }
            catch (Exception e)
            {
                WorkspacesLogger.Log.Error(e, "Failed to invalidate tokens");
            }
        }

        private RestartStatus RenewSession(String oldSid)
        {
            WorkspacesLogger.Log.Info("Attempting to renew session with the old access token");
            RestartStatus status = RestartStatus.Pending;
            bool successful = false;
            // TryEnter does not wait. If another thread holds the renewal lock, this call returns
            // Pending at once; callers can use WaitForRenewal to block until that renewal
            // finishes.
            if (Monitor.TryEnter(m_RenewLock))
            {
                try
                {
                    // If the token no longer matches oldSid, another renewal has already replaced
                    // it. Nothing is signed in again and Pending is returned.
                    if (this.SessionID == oldSid)
                    {
                        LoginResult signInStatus = LoginResult.Failed;
                        // Sign-in is tried in this order: service account, OAuth, stored password,
                        // Inga, then device id. Every call passes false for the plan load so that
                        // it can run after the lock is released.
                        if (m_SignInManager.SupportedMethod.IsServiceAccount())
                        {
                            signInStatus = StartSessionWithServiceAccount(ActiveEmail, m_SignInManager.Issuer, m_SignInManager.ExpiresInMinutes, m_SignInManager.Certificate, false);
                        }
                        else if (m_SignInManager.SupportedMethod.IsOAuth())
                        {
                            signInStatus = StartSessionWithOAuth(ActiveEmail,
                                m_SignInManager.RefreshToken, false, false, false);                            
                        }
                        else if (!String.IsNullOrEmpty(m_Password))
                        {
                            signInStatus = StartSessionWithPassword(ActiveEmail, m_Password, false);
                        }
                        else if (this.SignInManager.SupportedMethod.HasFlag(SignInType.UsingInga))
                        {
                            // The asynchronous Inga refresh is waited on with .Result while the
                            // renewal lock is held.
                            signInStatus = this.RestartIngaSession(updateUserPlan: false).Result;
                        }
                        else
                        {
                            signInStatus = StartSessionWithDeviceId(ActiveEmail, false);
                        }

                        if (signInStatus == LoginResult.Success)
                        {
                            status = RestartStatus.Success;
                            // SessionSignInInfoChanged is raised here, before the plan load in
                            // finally. A later plan failure does not withdraw this notification.
                            ReportSessionRefreshed();
                            successful = true;
                        }
                        else if (signInStatus == LoginResult.NetworkFailure)
                        {
                            status = RestartStatus.NetworkFailure;
                        }
                        else if (signInStatus == LoginResult.PartialFailure)
                        {
                            status = RestartStatus.PartialFailure;
                        }
                        else
                        {
                            status = RestartStatus.Failure;
                            // Clearing the token makes Connected false until a new sign-in.
                            this.SessionID = String.Empty;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception during renewal also counts as Failure and clears the token.
                    status = RestartStatus.Failure;
                    this.SessionID = String.Empty;
                    WorkspacesLogger.Log.Error(e, "Failed to renew session");
                }
                finally
                {
                    Monitor.Exit(m_RenewLock);
                    if (successful) // update user plan only after releasing the lock as each resource call requires it
                    {
                        // A failed plan load turns Success into Failure, so SessionIdExpired
                        // raises SessionExpired, even though SessionID keeps the new token.
                        if (!m_SignInManager.LoadUserPlanAndVDRsFromServer(m_SessionID))
                        {
                            status = RestartStatus.Failure;
                        }
                    }
                }
            }
            return status;
        }

        private bool ReportConnectionEstablished()
        {
            // Returns true only when a handler was attached and invoked. On false, the connection
            // methods put the flag back.
            if (this.ConnectionEstablished != null)
            {
                this.ConnectionEstablished(this);
                return true;
            }

            return false;
        }

        private bool ReportConnectionLost()
        {
            if (this.ConnectionLost != null)
            {
                this.ConnectionLost(this);
                return true;
            }

            return false;
        }

        private bool ReportSessionEnded()
        {

            // Raises SessionExpired if anyone is subscribed and returns false either way;
            // SessionIdExpired ignores the value.
            if (this.SessionExpired != null)
            {
                this.SessionExpired(this);
            }

            return false;
        }

        // No fail reporting from here.
        // This means that if the client has registered for the event, it will always return success.
        private void ReportSessionRefreshed()
        {
            if (this.SessionSignInInfoChanged != null)
            {
                this.SessionSignInInfoChanged(this);
            }
        }
        #endregion

        /// <summary>
        /// Runs only EndSession. It does not call LogOff or clear SessionID.
        /// </summary>
        public void Dispose() => EndSession();
    }
}
