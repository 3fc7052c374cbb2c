/*
 * A client session for a document and workspace server. It signs in by password, device ID or
 * OAuth, keeps the resulting session ID, and sends the HTTP calls that list, create, move, delete,
 * license and share rooms, folders and documents, plus external-repository calls. Most calls
 * follow one pattern: build a URL from the connection's ServerApiUrl, serialize a request object
 * to JSON, and send it through a new DalmeDexRequest that carries the current SID and this object
 * as its ISessionCallbacks. They then parse the JSON reply into a response type. Handlers near the
 * end do two jobs: they renew an expired session under a non-blocking lock, and they turn
 * connection-state changes into events, raised only on a transition. Shared state includes the
 * session ID, the connection flag, upload counters, the server-time pair and cached document
 * types, each with its own lock object, so a session must be started or loaded before calls that
 * send the SID.
 */
using WELSAVO.HTTP.JSON;
using WELSAVO.HTTP.Logic;
using WELSAVO.Interfaces;
using static WELSAVO.SrvCalls.Logger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace WELSAVO.SrvCalls.Logic
{
    // ApiSession a logic class for starting and ending the session
    public class ApiSession : ISessionCallbacks, IDisposable
    {
        #region Fields
        /// <summary>
        /// Session ticket
        /// </summary>
        private string m_SessionID = string.Empty;
        /// <summary>
        /// The connection is created once in the constructor and handed to every DalmeDexRequest
        /// built here. Request URLs come from its ServerApiUrl, or from ServerUrl for links and raw
        /// downloads, so it decides the host for the whole session.
        /// </summary>
        private NetworkConnectionManager m_Connection = null;
        /// <summary>
        /// Performs the sign-in calls and keeps the results this class reads back: LastLoginResult,
        /// UserInfo (plan, device ID, active email), the cached room list and the refresh token. It
        /// is given this session as its second constructor argument.
        /// </summary>
        private SignInManager m_SignInManager = null;
        /// <summary>
        /// Read and written only through the SafeIsUploading property, under m_MyLock.
        /// </summary>
        private bool m_IsUploading = false;
        /// <summary>
        /// Replaced, not summed, by UpdateUploadSpeed under m_SpeedLock; the UploadSpeed property
        /// returns it.
        /// </summary>
        private float m_CurrentUploadSpeed = 0;
        /// <summary>
        /// Running total that UpdateBytesSent adds to under m_SentBytesLock; nothing here resets
        /// it, so it grows for the life of the session.
        /// </summary>
        private long m_CurrentSentBytes = 0;

        /// <summary>
        /// Changed only by LostConnectionToTheInternet and EstablishedConnectionToTheInternet under
        /// m_ConnectionLock. It is combined with a non-empty session ID to give Connected.
        /// </summary>
        private bool m_ConnectedToTheInternet = false;
        /// <summary>
        /// User-chosen caps set by SetNetworkBandwidthLimit; null means no user cap, so
        /// SyncDownloadLimit and SyncUploadLimit fall back to the plan's limit alone.
        /// </summary>
        private int? m_SyncDownloadUserLimit = null;
        private int? m_SyncUploadUserLimit = null;
        private List<string> m_FoldersInServer = new List<string>();
        /// <summary>
        /// Server time and the local time at which it was recorded; SetServerTime writes both under
        /// m_ServerTimeLock so GetServerTime returns a matching pair.
        /// </summary>
        private DateTime m_LastServerTime = new DateTime();
        private DateTime m_LastLocalTime = new DateTime();
        /// <summary>
        /// Set to the local time after each successful sign-in and on every LoadExistingSession
        /// call.
        /// </summary>
        private DateTime m_LastSignInTime = new DateTime();
        /// <summary>
        /// Kept after a successful password sign-in so RenewSession can sign in again with the same
        /// credentials; while it stays null, renewal of a non-OAuth session uses the device ID
        /// instead.
        /// </summary>
        private string m_Password = null;
        /// <summary>
        /// Cache of the server's document types, null until LoadFileTypes succeeds; GetImageTypes
        /// and GetSupportedTypes both filter this one list.
        /// </summary>
        private List<DocumentType> m_DocTypes = null;
        public const string AllRoomMembers = "ALL_ROOM_MEMBERS";
        /// <summary>
        /// Returned by GetSupportedTypes when the type list cannot be loaded from the server.
        /// </summary>
        public static readonly List<string> DEFAULT_SUPPORTED_TYPES = new List<string>()
            {"doc", "xls", "ppt", "pdf", "docx", "xlsx", "pptx", "pps", "ppsx", "rtf", "txt", "eps", "jpg", "jpe", "jpeg", "gif", "bmp", "png", "tif", "tiff", "psd"};
        /// <summary>
        /// Returned by GetImageTypes on failure; the field instance itself is handed out, not a
        /// copy.
        /// </summary>
        private readonly List<string> DEFAULT_IMAGE_TYPES = new List<string>()
            { "bmp", "jpg", "psd", "iso", "tif", "jpeg", "png", "jpe", "gif", "tiff" };

        /// <summary>
        /// SessionExpired is raised by ReportSessionEnded after a failed renewal;
        /// SessionSignInInfoChanged is raised by ReportSessionRefreshed after a successful one.
        /// </summary>
        public event SessionRestartEventHandler SessionExpired;
        public event SessionUpdatedEventHandler SessionSignInInfoChanged;

        /// <summary>
        /// Raised only when the connection flag actually flips; if no handler is attached, the flip
        /// is undone so a later call can try to report it again.
        /// </summary>
        public event SessionUpdatedEventHandler ConnectionEstablished;
        public event SessionUpdatedEventHandler ConnectionLost;

        /// <summary>
        /// Raised from ReportProxyAuthenticationRequired when a handler is attached.
        /// </summary>
        public event ProxyAuthReqEventHandler ProxyAuthenticationRequired;

        /// <summary>
        /// SocketExceptionCaught is raised by CaughtSocketException and BeforeSendRequest by
        /// BeforeSendingRequest, which passes the outgoing header collection so a handler can edit
        /// it.
        /// </summary>
        public event SocketExceptionEventHandler SocketExceptionCaught;
        public event HeadersEventHandler BeforeSendRequest;

        /// <summary>
        /// We use this to lock concurrent events of updating Session ticket, reading Session ticket is concurrent
        /// </summary>
        private object m_MyLock = new object();
        /// <summary>
        /// Each lock guards one piece of state: m_SentBytesLock the byte total, m_SpeedLock the
        /// speed, m_ConnectionLock the connection flag and m_ServerTimeLock the time pair.
        /// m_RenewLock is held for the whole of RenewSession, so WaitForRenewal blocks until it
        /// ends.
        /// </summary>
        private object m_SentBytesLock = new object();
        private object m_SpeedLock = new object();
        private object m_ConnectionLock = new object();
        private object m_ServerTimeLock = new object();
        private object m_RenewLock = new object();

        #endregion // Fields

        #region Ctors
        /// <summary>
        /// Constractor that gets the url only
        /// </summary>
        public ApiSession(string serverUrl, string subDomainHost = null)
        {
            if (!serverUrl.Contains("http://") && !serverUrl.Contains("https://"))
            {
                serverUrl = "https://" + serverUrl;
            }

            // set the connection limit high for better download performance
            ServicePointManager.DefaultConnectionLimit = 200;
            // Don't close connections as it results in closing pending data too early
            ServicePointManager.MaxServicePointIdleTime = -1;

            // subDomainHost goes straight to the connection. The sign-in manager is built
            // afterwards because it needs this connection and this session.
            m_Connection = new NetworkConnectionManager(serverUrl, subDomainHost);
            m_SignInManager = new SignInManager(m_Connection, this);
        }
        #endregion // Ctors

        #region Properties
        /// <summary>
        /// Get/Set SID string.
        /// </summary>
        public string SID
        {
            get
            {
                // Returns a new copy of the ticket, so the value must not be null: String.Copy
                // throws on a null argument.
                return String.Copy(m_SessionID);
            }
            set
            {
                // Written without a lock; RenewSession uses this setter to clear the ticket to an
                // empty string after a failed renewal, which also makes Connected false.
                m_SessionID = value;
            }
        }

        public bool Connected
        {
            get
            {
                // Both conditions are needed: a reachable server with no ticket, or a ticket with
                // the connection flag down, both read as not connected.
                return m_ConnectedToTheInternet && !string.IsNullOrEmpty(m_SessionID);
            }
        }

        public string ActiveEmail
        {
            // Stored on the sign-in manager's UserInfo. It is used to build the per-user URLs in
            // LogOffDeviceId and the obsolete GetUserKeys, and as the admin in CreateRoom,
            // CreatePersonalWS and CreateExternalWS.
            get { return this.m_SignInManager.UserInfo.ActiveEmail; }
            set { this.m_SignInManager.UserInfo.ActiveEmail = value; }
        }

        public IConnection Connection
        {
            get { return m_Connection; }
        }

        public ISignInManager SignInManager
        {
            get { return m_SignInManager; }
        }

        public bool GlobalDownloadPermission
        { get; set; }

        /// <summary>
        /// Both the getter and the setter take m_MyLock, so a reader never sees a half-finished
        /// write from another thread.
        /// </summary>
        public bool SafeIsUploading
        {
            get
            {
                bool ret = false;
                lock (m_MyLock)
                {
                    ret = m_IsUploading;
                }
                return ret;
            }
            set
            {
                lock (m_MyLock)
                {
                    m_IsUploading = value;
                }
            }
        }

        /// <summary>
        /// This is the same UserInfo object that ActiveEmail uses; StartSessionWithOAuth writes the
        /// device ID into it, and the device-ID calls read it back from here.
        /// </summary>
        public IUserPlan UserPlan
        {
            get { return this.m_SignInManager.UserInfo; }
        }

        /// <summary>
        /// Returns the running total from UpdateBytesSent, read without taking m_SentBytesLock.
        /// </summary>
        public long SentBytes
        {
            get
            {
                return m_CurrentSentBytes;
            }
        }

        public float UploadSpeed
        {
            get
            {
                return m_CurrentUploadSpeed;
            }
        }

        public DateTime LastUserPlansRefreshTime
        {
            get
            {
                return this.m_SignInManager.LastUserPlansRefreshTime;
            }
        }

        public int? SyncUploadLimit
        {
            get
            {
                // The stricter of the plan limit and the user limit wins. For example, a plan of
                // 500 and a user limit of 200 gives 200. A plan of null and a user limit of 200
                // gives 200. When both are null the result is null.
                var userUploadLimit = this.UserPlan.SyncUploadLimit;

                if (userUploadLimit != null && this.m_SyncUploadUserLimit != null)
                {
                    return Math.Min((int)userUploadLimit, (int)this.m_SyncUploadUserLimit);
                }
                if (this.m_SyncUploadUserLimit != null)
                {
                    return this.m_SyncUploadUserLimit;
                }
                if (userUploadLimit != null)
                {
                    return userUploadLimit;
                }
                return null;
            }
        }

        public int? SyncDownloadLimit
        {
            get
            {
                // Same rule as SyncUploadLimit: with a plan of 100 and a user limit of 300 the
                // result is 100, and when only one side is set, that side is returned.
                var userDownloadLimit = this.UserPlan.SyncDownloadLimit;

                if (userDownloadLimit != null && this.m_SyncDownloadUserLimit != null)
                {
                    return Math.Min((int)userDownloadLimit, (int)this.m_SyncDownloadUserLimit);
                }
                if (this.m_SyncDownloadUserLimit != null)
                {
                    return this.m_SyncDownloadUserLimit;
                }
                if (userDownloadLimit != null)
                {
                    return userDownloadLimit;
                }
                return null;
            }
        }
        #endregion // Properties

        #region Methods

        #region ISession Implementation
        /// <summary>
        /// Starts a full session with the device id.
        /// </summary>
        public LoginResult StartSessionWithDeviceId(string email)
        {
            // The sign-in manager records the outcome in LastLoginResult, and the returned ID is
            // trusted only when that result is OK.
            string sid = m_SignInManager.SignInWithDeviceId(email);

            if (m_SignInManager.LastLoginResult == LoginResult.OK)
            {
                m_SessionID = sid;
                m_LastSignInTime = DateTime.Now;

                // The plan and rooms are loaded with the new ticket after it has been stored. On
                // any other result, the previous session ID, sign-in time and plan are left
                // untouched.
                m_SignInManager.LoadUserPlanAndVDRsFromServer(sid);
            }

            return m_SignInManager.LastLoginResult;
        }

        public LoginResult StartSessionWithOAuth(string email, string refreshToken = null, bool showUiIfRefreshFails = false)
        {
            // showUiIfRefreshFails and refreshToken are passed straight to the sign-in manager;
            // RenewSession calls this with the stored refresh token and no UI.
            string sid = m_SignInManager.SignInWithOAuth(email, refreshToken, showUiIfRefreshFails);

            if (m_SignInManager.LastLoginResult == LoginResult.OK)
            {
                this.m_SessionID = sid;
                // The token is parsed as a query string. A device ID found there overwrites the
                // plan's DeviceID; if none is found, any DeviceID already held is kept.
                var deviceId = this.ExtractDeviceId(this.m_SessionID);
                if (!string.IsNullOrEmpty(deviceId))
                {
                    this.UserPlan.DeviceID = deviceId;
                }
                // When a device ID is known, the stored ticket grows a suffix. A token T with
                // device "d7" becomes T followed by , device_code="d7", and that combined string
                // is what SID returns afterwards.
                if (!string.IsNullOrEmpty(m_SignInManager.UserInfo.DeviceID))
                {
                    this.m_SessionID += ", device_code=\"" + this.m_SignInManager.UserInfo.DeviceID + "\"";
                }


                m_LastSignInTime = DateTime.Now;

                // The plan load receives the raw token, without the device_code suffix that
                // m_SessionID now carries.
                m_SignInManager.LoadUserPlanAndVDRsFromServer(sid);
            }

            return m_SignInManager.LastLoginResult;
        }

        /// <summary>
        /// Starts a full session.
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <returns>Whether session started successfully or not</returns>
        public LoginResult StartSessionWithPassword(string username, string password)
        {
            // Uses the sign-in overload with server-certificate validation callback turned off.
            return StartSessionWithPassword(username, password, false);
        }

        private const string DEVICE_PARAM = "device";
        /// <summary>
        /// The parameter has the same name as the field and shadows it, so this method only reads
        /// its argument.
        /// </summary>
        string ExtractDeviceId(string m_SessionID)
        {
            try
            {
                // ParseQueryString splits on '&' and '=' and URL-decodes the values, so
                // "a=1&device=d7" yields "d7". A string without a device key returns null, and any
                // parse exception is logged and also gives null.
                var ap = System.Web.HttpUtility.ParseQueryString(m_SessionID);
                if (ap.AllKeys.Contains(DEVICE_PARAM))
                {
                    return ap[DEVICE_PARAM];
                }
                return null;
            }
            catch
            {
                Log.Warn("Could not find device in access token");
                return null;
            }
        }

        public LoginResult StartSessionWithPassword(string username, string password, bool useServerCertificateValidationCallback)
        {
            // As with the other sign-in paths, the result is read from LastLoginResult rather than
            // from the returned string.
            string sid = m_SignInManager.SignInWithPassword(username, password, useServerCertificateValidationCallback);
            if (m_SignInManager.LastLoginResult == LoginResult.OK)
            {
                // The password is remembered only after a successful sign-in, so a failed attempt
                // never replaces credentials that worked.
                m_Password = password;

                m_SessionID = sid;
                m_LastSignInTime = DateTime.Now;

                m_SignInManager.LoadUserPlanAndVDRsFromServer(sid);
            }

            return m_SignInManager.LastLoginResult;
        }

        public void EndSession()
        {
        }

        /// <summary>
        /// Fully logs off from WD ( APIs and UI)
        /// </summary>
        /// <returns></returns>
        public bool LogOff()
        {
            var result = false;
            // The sign-in method decides the log-off call: OAuth sessions are logged off through
            // the sign-in manager with the full SID, and all others through the device endpoint.
            if (SignInTypeEx.IsOAuth(this.SignInManager.SupportedMethod))
            {
                result = this.SignInManager.LogOffOAuth(this.SID);
            }
            else
            {
                result = this.LogOffDeviceId();
            }

            // Runs after either branch has returned, whatever its result, so the server-side
            // tokens are invalidated even when the first step reported false.
            this.LogOffAndInvalidateTokens();

            return result;
        }

        /// <summary>
        /// logoff device id
        /// </summary>
        /// <returns></returns>
        public bool LogOffDeviceId()
        {
            var result = false;

            // Both the email and a device ID are required because both appear in the URL; without
            // them the method logs an error and returns false without contacting the server.
            if (string.IsNullOrEmpty(ActiveEmail))
            {
                Log.Error("Attempted to log off without an active email");
            }
            else if (string.IsNullOrEmpty(UserPlan.DeviceID))
            {
                Log.Error("Attempted to log off without a Device Id");
            }
            else
            {
                // We do not allow for the logout to have unhandled exception 
                try
                {
                    // parse out the email to get the URL
                    string emailUp = ActiveEmail.Substring(0, ActiveEmail.IndexOf('@'));
                    string emailDown = ActiveEmail.Substring(ActiveEmail.IndexOf('@') + 1);

                    // The path puts the domain before the local part, for example
                    // /devices/d7/host.test/user, and it is sent as an HTTP DELETE.
                    string url = Connection.ServerApiUrl + string.Format("/devices/{0}/{1}/{2}", UserPlan.DeviceID, emailDown, emailUp);
                    DalmeDexRequest request = new DalmeDexRequest(this.m_Connection, SID, this);

                    string content = request.HttpWebRequestGetResponseContent(url, RequestMethod.Delete, APIVersion.APIV2, RequestCacheLevel.BypassCache);

                    Log.Debug("Logging off user {0}", ActiveEmail);

                    // True means only that the DELETE returned without an exception; the response
                    // body is not examined.
                    result = true;
                }
                catch (Exception ex)
                {
                    Log.ErrorException(string.Format("Logoff of user: {0}, on device: {1}", ActiveEmail, UserPlan.DeviceID), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Put the existing session ticket to start with a existing session without signing-in
        /// </summary>
        /// <param name="sessionId">Existing Ticket</param>
        public void LoadExistingSession(string sessionId)
        {
            LoadExistingSession(sessionId, false);
        }

        public LoginResult LoadExistingSession(string sessionId, bool useServerCertificateValidationCallback)
        {
            // The given ticket is copied in before anything else, because the email lookup and the
            // reload both read it back through SID.
            m_SessionID = String.Copy(sessionId);
            // The email is taken from the user= part of the ticket; see GetEmailFromSessionId,
            // which returns null when that part is missing.
            var email = GetEmailFromSessionId(this.SID);

            m_SignInManager.Reload(this.SID, email, useServerCertificateValidationCallback);

            // The sign-in time is stamped whether or not the reload succeeded; the caller has to
            // check the returned LoginResult.
            m_LastSignInTime = DateTime.Now;

            return m_SignInManager.LastLoginResult;
        }

        #region Net operatiosn (start, stop, etc.)

        /// <summary>
        /// Fetches a list of available sub DalmeDex servers. First ever HTTP request when launching the welsavo
        /// </summary>
        public List<string> GetAvailableSubdomainsList()
        {
            // This call may run before any sign-in, so SID can still be empty here.
            string url = m_Connection.ServerApiUrl + "/authentication/subdomains/list";

            DalmeDexRequest request = new DalmeDexRequest(m_Connection, this.SID, this);
            // POST with an empty body, a 60 timeout and the cache bypassed; the parsed subdomain
            // names are returned, or null when the reply cannot be parsed.
            string content = request.HttpWebRequestGetResponseContent(url, RequestMethod.Post, System.String.Empty, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            var result = GetSignInSubdomainListResponse.CreateFromJson(content);
            if (result == null)
            {
                return null;
            }
            else
            {
                return result.subdomainNames;
            }
        }

        public bool TestConnection()
        {
            // Only a good test changes state; a failed test leaves the connection flag as it was.
            if (m_Connection.TestConnectionSettings() == ConnectionError.OK)
            {
                EstablishedConnectionToTheInternet();
            }

            // Connected also needs a ticket, so this stays false before sign-in. It is also false
            // when no ConnectionEstablished handler is attached, because
            // EstablishedConnectionToTheInternet sets the flag back in that case.
            return this.Connected;
        }

        /// <summary>
        /// Sends a summary e-mail for a set of documents to be submitted to the server.
        /// </summary>
        /// <param name="guids">The list of document ids.</param>
        /// <param name="subject">The e-mail subject.</param>
        /// <param name="note">The e-mail message.</param>
        /// <param name="immediate">if true, send immediately, else add to queue and send according to schedule.</param>
        public void SendMail(List<string> guids, string subject, string note, bool immediate)
        {
            // token should be valid by now!
            string url = m_Connection.ServerApiUrl + "/rooms/documents/emails/send";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            // The document IDs, subject, note and the immediate flag all travel in the JSON body.
            string json = new SendSummaryEmailRequest(subject, note, guids, immediate).ToString();
            Log.Info("Post: sending summation mail, url: " + url + ", json: " + json);
            // The longer 240 timeout is used for this send, and the response is not inspected;
            // errors reach the caller only as exceptions from the request.
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 240, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        /// <summary>
        /// Logs an action for a document with a server date-time.
        /// </summary>
        /// <param name="application">The application performing the action.</param>
        /// <param name="type">The action type.</param>
        /// <param name="docGuid">The guid of the document.</param>
        public void LogAction(DeviceType application, LogActionType type, string docGuid)
        {
            // Both the action date and the client date are the current UTC time, and no printer
            // name is sent.
            LogAction(application, type, docGuid, DateTime.UtcNow, DateTime.UtcNow, string.Empty);
        }

        /// <summary>
        /// Logs an action for a document with a custom date-time.
        /// </summary>
        /// <param name="application">The application performing the action.</param>
        /// <param name="type">The action type.</param>
        /// <param name="docGuid">The guid of the document.</param>
        /// <param name="date">The date to log the action.</param>
        public void LogAction(DeviceType application, LogActionType type, string docGuid, DateTime date, string printerName)
        {
            // The caller's date is used as the action date, while the client date is still the
            // current UTC time.
            LogAction(application, type, docGuid, date, DateTime.UtcNow, printerName);
        }

        /// <summary>
        /// Logs an action for a document with a custom date-time.
        /// </summary>
        /// <param name="application">The application performing the action.</param>
        /// <param name="type">The action type.</param>
        /// <param name="docGuid">The guid of the document.</param>
        /// <param name="date">The date to log the action.</param>
        public void LogAction(DeviceType application, LogActionType type, string docGuid, DateTime date, DateTime clientDate, string printerName)
        {
            // The document ID goes into the URL path, and the application, action type, both dates
            // and the printer name go into the body.
            string url = m_Connection.ServerApiUrl + "/documents/" + docGuid + "/logAction";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new LogActionRequest(application.ToString(), type, date, clientDate, printerName).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        /// <summary>
        /// Logs a CMIS file action.
        /// </summary>
        /// <param name="application">The application performing the action.</param>
        /// <param name="type">The action type.</param>
        /// <param name="actionDate">The date to log the action.</param>
        public void CmisDocumentLogAction(string workspaceUuid, string documentPath, DeviceType application, LogActionType type, DateTime actionDate)
        {
            var clientDate = DateTime.UtcNow;
            // The client date is taken once, so the same UTC instant is passed on.
            CmisDocumentLogAction(workspaceUuid, documentPath, application, type, actionDate, clientDate, string.Empty);
        }

        /// <summary>
        /// Logs a CMIS file action.
        /// </summary>
        /// <param name="application">The application performing the action.</param>
        /// <param name="type">The action type.</param>
        /// <param name="date">The date to log the action.</param>
        public void CmisDocumentLogAction(
            string workspaceUuid, 
            string documentPath, 
            DeviceType application, 
            LogActionType type, 
            DateTime date, 
            DateTime clientDate, 
            string printerName)
        {
            // CMIS actions use a workspace endpoint, and the document is identified by workspace
            // UUID plus path in the body rather than by a document ID.
            string url = m_Connection.ServerApiUrl + "/transient/workspace/logAction";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new CmisDocumentLogActionRequest(
                workspaceUuid, 
                documentPath, 
                application.ToString(), 
                type, 
                date, 
                clientDate, 
                printerName)
                .ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void CIFSLogEvent(DateTime date, LogLevel severity, uint code, string message)
        {
            string url = m_Connection.ServerApiUrl + "/logs/logCIFS";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            // Sends the date, the severity, the numeric code and the message text to the server
            // log endpoint.
            string json = new LogEventRequest(date, severity, code, message).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void LogDeviceAction(DeviceType application, DeviceAction action, string version)
        {
            string url = m_Connection.ServerApiUrl + "/logs/logDevice";
            // The request is built from the connection alone, without the session ID or this
            // callback object; the device ID goes in the body instead.
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection);

            string json = new LogDeviceRequest(application, action, version, UserPlan.DeviceID).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        /// <summary>
        /// Checks if a user must wipe dalmedex data and settings.
        /// </summary>
        /// <param name="email">User's email.</param>
        /// <returns>True if must wipe, false otherwise.</returns>
        public bool ShouldWipe(string email)
        {
            bool result = false;

            // The device ID and the email go into the body; the server replies with the list of
            // addresses to wipe on this device.
            string url = m_Connection.ServerApiUrl + "/devices/shouldWipe";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new ShouldWipeRequest(UserPlan.DeviceID, email).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            var response = ShouldWipeResponse.CreateFromJson(content);
            if (response != null && response.userAddressesToWipeOnDevice != null)
            {
                result = response.userAddressesToWipeOnDevice.Any(address => string.Equals(address, email, StringComparison.InvariantCultureIgnoreCase));
            }

            return result;
        }

        #endregion // Net operations

        #region Basic Operations (send log msgs)

        /// <summary>
        /// Logs a general server message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="lev">NLog level to determine severity</param>
        public void LogMessage(string message, NLog.LogLevel lev)
        {
            string url = m_Connection.ServerApiUrl + "/logs/add";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            // The log entry carries the plan's device ID, fixed source labels, the NLog level and
            // the current managed thread ID next to the message.
            string json = new DeviceLogRequest(UserPlan.DeviceID, "WINDOWS PLUGIN", lev, "WELSAVO", "engine", Thread.CurrentThread.ManagedThreadId.ToString(), message).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        #endregion // Operations

        #region Rooms Handling

        public List<IVDR> ListAvailableVDRs(List<string> roomTypes = null)
        {
            // Admin mode is off, and sync and workspace policy data are always requested.
            string url = Connection.ServerApiUrl + "/rooms?adminMode=false" + "&includeSyncData=true" + "&includeWorkspacePolicyData=true";
            if (roomTypes != null)
            {
                foreach (string rt in roomTypes)
                {
                    // Each type adds a repeated parameter, so ["A","B"] appends
                    // &workspaceTypes=A&workspaceTypes=B. Values are appended as given.
                    url += "&workspaceTypes=" + rt;
                }
            }

            DalmeDexRequest wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);
            ListRoomsResponse vdrs = new ListRoomsResponse(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache));

            // The fresh list replaces the sign-in manager's room cache, which GetVdrIdByName and
            // CanRenameRoom read later.
            m_SignInManager.UpdateRooms(vdrs);

            return vdrs.RoomsInfo.items.Cast<IVDR>().ToList();
        }

        public int GetVdrIdByName(string vdrName)
        {
            // The room cache is filled on first use only; after that, names are looked up in the
            // cached list until ListAvailableVDRs runs again.
            if (m_SignInManager.UserRooms == null)
            {
                ListAvailableVDRs();
            }
            // The name must match exactly, case included, and the first match wins when several
            // rooms share a name.
            var wsFound = m_SignInManager.UserRooms.Find(val => val.Name == vdrName);
            Logger.Log.Info("VDRNameToID translate Workspaces name [" + vdrName + "] to ID [" + (wsFound == null ? "unknown" : wsFound.Id.ToString()) + "]");

            // Returns 0 when no room has that name.
            return wsFound?.Id ?? 0;
        }

        public List<IServerFolder> ListAvailableFoldersForVDR(int vdrId)
        {
            var list = (new List<ServerFolder>()).Cast<IServerFolder>().ToList();
            // ListFoldersInRoom replaces the list through ref when the server returns folders; on
            // an empty reply the empty list made here is returned.
            ListFoldersInRoom(vdrId, true, ref list);
            return list;
        }

        public IServerFolder GetFolderInfo(int vdrId, string relativePath)
        {
            string url = Connection.ServerApiUrl + "/rooms/folders/info/list";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            string json = new GetFolderInfoRequest(vdrId, relativePath).ToString();

            // The room ID and relative path go in the body, and the reply is parsed as a single
            // folder.
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return ServerFolder.CreateFromJson(response);
        }

        public List<IServerFolder> ListFoldersIfUpdated(int vdrId, DateTime from)
        {
            List<IServerFolder> list = null;
            var url = m_Connection.ServerApiUrl + "/rooms/folders/listUpdated";
            var wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            var req = new ListUpdatedFoldersRequest(vdrId, from).ToString();

            var response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, req, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            // An empty reply gives null, not an empty list, so callers must tell "nothing changed"
            // apart from "no folders".
            if (!string.IsNullOrEmpty(response))
            {
                list = ServerFolder.CreateFromJson(response).Children;
            }
            return list;
        }

        public IEnumerable<IRoomFolder> MultiListFoldersIfUpdated(IEnumerable<int> vdrIds, DateTime from)
        {
            var url = m_Connection.ServerApiUrl + "/rooms/folders/listUpdatedBulk";
            var wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            var req = new MultiListUpdatedFoldersRequest(vdrIds, from).ToString();

            // This bulk version waits up to 300 instead of 60 and returns one folder set per room.
            var response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, req, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return RoomFoldersResponse.CreateFromJson(response);
        }

        public List<IPermittedEntity> ListPermittedEntitiesForVDR(int vdrId)
        {
            // ListEntitiesForVDR always replaces this list with the server's items.
            var list = new List<FullPermittedEntityJson>().Cast<IPermittedEntity>().ToList();
            ListEntitiesForVDR(vdrId, ref list);
            return list;
        }

        /// <summary>
        /// Returns the document subdomain. relevant for servers v5
        /// </summary>
        public string GetDocumentSubdomain(string docId)
        {
            string url = this.m_Connection.ServerApiUrl + "/documents/unauth/subdomain/info";
            // This endpoint is called without a session ticket, so it can resolve a subdomain
            // before sign-in.
            DalmeDexRequest wreq = new DalmeDexRequest(this.m_Connection);

            string json = new GetSubdomainRequest(docId).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            // Throws if the reply cannot be parsed into a response object, since the result is
            // dereferenced directly.
            return GetSubdomainResponse.CreateFromJson(content).subdomainName;
        }

        public string GetRoomSubdomain(string roomId)
        {
            string url = Connection.ServerApiUrl + "/rooms/unauth/subdomain/info";
            // Like GetDocumentSubdomain, this is sent without a session ticket, and the room ID
            // travels in the body.
            DalmeDexRequest wreq = new DalmeDexRequest(this.m_Connection);

            string json = new GetRoomSubdomainRequest(roomId).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return GetSubdomainResponse.CreateFromJson(content).subdomainName;
        }

        #endregion

        #region Files Handling
        // Gets all the documents in a VDR, with the help of paging.
        public List<IDocumentInfo> ListDocumentsInRoom(int roomId, string folderPath = "", bool shortResponse = false, bool adminMode = false)
        {
            {
                Log.Info("Post: Listing all the documents in workspace " + roomId.ToString());
                var allDocuments = new List<DocumentInfo>();

                GetDocumentsListRequest gdlr = new GetDocumentsListRequest(roomId);
                GetDocumentsListResponse gdlres = null;
                // The folder path is normalized to one leading slash and no trailing slash: "a/b/"
                // becomes "/a/b". An empty path skips this and lists the whole room.
                if (!string.IsNullOrEmpty(folderPath))
                {
                    folderPath = folderPath.TrimEnd('/');
                    if (!folderPath.StartsWith("/"))
                    {
                        folderPath = "/" + folderPath;
                    }
                }

                // Servers at version 5.1.0 or later get pages of 10000; older servers get 2000.
                int pageSize = this.SignInManager.ServerVersion >= new Version("5.1.0") ? 10000 : 2000;
                int pageNum = 0;
                bool useFileTree = false;
                // The scope follows the normalized path, so SPECIFIC_FOLDER is sent only when a
                // folder was given.
                string filterScope = string.IsNullOrEmpty(folderPath) ? "ENTIRE_ROOM" : "SPECIFIC_FOLDER";

                // -1 means the total is not known yet, so the loop runs at least once.
                int totalInWS = -1;
                int totalWS = 0;
                while (totalInWS == -1 || totalWS < totalInWS)
                {
                    gdlr.items = pageSize;
                    gdlr.pageNumber = pageNum;

                    // For room 7, folder "/a/b" and the first page, the path is
                    // /rooms/7/root/a/b/?pageSize=2000&pageNumber=0&folders=False&filterScope=SPECIFIC_FOLDER&shortJson=False&adminMode=False;
                    // bools are formatted as True or False.
                    string url = m_Connection.ServerApiUrl + String.Format("/rooms/{0}/root{5}/?pageSize={1}&pageNumber={2}&folders={3}&filterScope={4}&shortJson={6}&adminMode={7}",
                        roomId, pageSize, pageNum, useFileTree, filterScope, folderPath, shortResponse, adminMode);

                    DalmeDexRequest wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);
                    // Each page may take up to 300 and bypasses the cache.
                    string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, 300, APIVersion.APIV2, null, null, RequestCacheLevel.BypassCache);

                    gdlres = new GetDocumentsListResponse(response);

                    // The total arrives as a string; a non-numeric value makes int.Parse throw and
                    // ends the listing.
                    totalInWS = int.Parse(gdlres.DocumentsInfo.total);
                    Logger.Log.Info("Response: There are " + totalInWS.ToString() + " documents in page " + pageNum);

                    // The page is counted before the stop test, so an empty page adds nothing to
                    // the count.
                    totalWS += gdlres.DocumentsInfo.documents.Count;

                    // An empty page stops the loop even when fewer documents than the total have
                    // arrived. With a total of 4500 in pages of 2000, the pages bring 2000, 2000
                    // and 500, and the loop ends on the count.
                    if (totalInWS <= 0 || gdlres.DocumentsInfo.documents.Count <= 0)
                    {
                        break;
                    }

                    allDocuments.AddRange(gdlres.DocumentsInfo.documents);

                    pageNum++;
                }

                // A short listing is only logged, not thrown; the documents already gathered are
                // still returned.
                if (totalWS != totalInWS)
                {
                    Log.Error(
                        string.Format("Paging error: total documents supposed to be {0} but received only {1}",
                            totalInWS, totalWS));
                }

                return allDocuments.Cast<IDocumentInfo>().ToList();
            }
        }

        public IEnumerable<IUpdateLists> ListDocumentsInRooms(IEnumerable<int> rooms)
        {
            string url = m_Connection.ServerApiUrl + "/rooms/documents/listAll";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new ListDocumentsInRoomsRequest(rooms).ToString();

            // One POST covers all rooms and is given 300 because the reply can be large.
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return RoomDocumentsList.MultiCreateFromJson(response).Cast<IUpdateLists>();
        }

        public IEnumerable<IUpdateLists> ListDocumentsInRoomsPaged(IEnumerable<int> rooms)
        {
            var result = new List<RoomDocumentsList>();

            foreach (var roomid in rooms)
            {
                // Rooms are listed one after another with the paged room listing, so one failing
                // room stops the whole call.
                var docs = this.ListDocumentsInRoom(roomid);
                var roomDocs = new RoomDocumentsList();
                roomDocs.Documents = docs.Cast<DocumentInfo>().ToList();
                roomDocs.RoomId = roomid;
                // Reset is false for every room listed here.
                roomDocs.Reset = false;
                result.Add(roomDocs);
            }

            return result.Cast<IUpdateLists>();
        }
        public List<IDocumentInfo> FindDocumentsInRoom(int roomId, string query)
        {
            var allDocuments = new List<DocumentInfo>();

            // Search pages are 500 documents.
            int pageSize = 500;
            int pageNum = 0;

            int totalInWS = -1;
            int totalWS = 0;
            // One request object is reused across pages; only its page number is changed before
            // each send.
            var sdr = new SearchDocumentsRequest(query, roomId, pageSize, pageNum, ApiDocumentOrder.NAME, true);
            GetDocumentsListResponse gdlres = null;
            while (totalInWS == -1 || totalWS < totalInWS)
            {
                string url = m_Connection.ServerApiUrl + "/rooms/documents/search";
                var wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);
                sdr.pageNumber = pageNum;
                string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, sdr.ToString(), "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

                gdlres = new GetDocumentsListResponse(response);

                totalInWS = int.Parse(gdlres.DocumentsInfo.total);
                Logger.Log.Info("Response: There are " + totalInWS.ToString() + " documents in page " + pageNum);

                totalWS += gdlres.DocumentsInfo.documents.Count;

                // A zero total or an empty later page ends the search at once, before any documents
                // are added; a short first page is still reported below.
                if (totalInWS <= 0 || (pageNum > 0 && gdlres.DocumentsInfo.documents.Count <= 0))
                {
                    break;
                }

                allDocuments.AddRange(gdlres.DocumentsInfo.documents);
                // When the whole result should fit in one page, a page with fewer documents than
                // the total throws. For example, a total of 120 with 100 received throws "Received
                // 100 documents out of 120 with page size 500".
                if (totalInWS < pageSize && gdlres.DocumentsInfo.documents.Count < totalInWS)
                {
                    throw new FailedToParseJsonException(string.Format("Received {0} documents out of {1} with page size {2}",
                        gdlres.DocumentsInfo.documents.Count, totalInWS, pageSize));
                }
                pageNum++;
            }

            return allDocuments.Cast<IDocumentInfo>().ToList();
        }

        public IUpdateLists ListUpdateDocuments(int roomId, DateTime fromDate)
        {
            string url = m_Connection.ServerApiUrl + "/rooms/documents/listCompleteUpdates";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new ListUpdatedRequest(roomId, fromDate).ToString();

            // Returns the complete updates for one room since fromDate, parsed from a single POST.
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return DocumentsListUpdatedResponse.CreateFromJson(response);
        }

        public IEnumerable<IUpdateLists> MultiListUpdateDocuments(IEnumerable<int> roomIds, DateTime fromDate)
        {
            string url = m_Connection.ServerApiUrl + "/rooms/documents/listRoomsUpdates";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new MultiListUpdatedRequest(roomIds, fromDate).ToString();

            // Multi-room form of ListUpdateDocuments, with a 300 timeout for the larger reply.
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return DocumentsListUpdatedResponse.MultiCreateFromJson(response).Cast<IUpdateLists>();
        }

        public string GetDocumentLicense(string docId)
        {
            // The document ID and the fixed segment "1" form the path; the reply's license field
            // is returned as given.
            var url = m_Connection.ServerApiUrl + "/documents/" + docId + "/1/license";
            var wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            var response =
                wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2,
                    RequestCacheLevel.BypassCache);

            return LicenseInfoResponse.CreateFromJson(response).license;
        }

        public string GetCmisDocumentLicense(string path, string workspaceid)
        {
            var url = m_Connection.ServerApiUrl + "/transient/workspace/license";
            var wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            var json = new CmisDocumentLicenseRequest(path, workspaceid).ToString();
            // CMIS documents are named by path and workspace in the body instead of in the URL.
            var response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return LicenseInfoResponse.CreateFromJson(response).license;
        }

        public string GetRMSDocumentLicense(string docId)
        {
            string url = m_Connection.ServerApiUrl + "/documents/license/rms";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new RmsLicenseRequest(docId).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The license string has each escaped quote \" turned back into a plain quote. A reply
            // without a license key makes the dictionary lookup throw.
            return (serializer.DeserializeObject(content) as Dictionary<string, object>)["license"].ToString().Replace("\\\"", "\"");


        }

        public string GetDocIdFromNameRoomPath(int roomId, string docPath, string docName)
        {
            Log.Info("GetDocIdFromNameRoomPath Get: doc ID. roomId=" + roomId.ToString() + " docPath=" + docPath + " docName=" + docName);

            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/documents/list/guid", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new GetGuidByFolderAndNameRequest(docName, docPath).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Returns the guid value from the reply; the cast throws if it is not a string.
            return (string)(serializer.DeserializeObject(content) as Dictionary<string, object>)["guid"];
        }

        public bool IsAdminInRoom(int room)
        {
            // Checked by the sign-in manager with the current ticket.
            return m_SignInManager.IsAdminInRoom(SID, room);
        }

        public bool CanRenameRoom(int roomId)
        {
            bool canRename = false;
            // Reads only the cached room list; unlike GetVdrIdByName, it does not load the rooms
            // first, so the cache must already be filled. A room not in the cache gives false.
            var vdr = m_SignInManager.UserRooms.FirstOrDefault(x => x.Id == roomId);
            if (vdr != null)
            {
                canRename = vdr.Capabilities.Contains(RoomCapabilities.CAN_RENAME);
            }
            return canRename;
        }

        /// <summary>
        /// Gets all the documents in the exchange.
        /// </summary>
        /// <returns>Information of the documents.</returns>
        public List<IDocumentInfo> GetExchangeDocuments(ApiDocumentFilter filter)
        {
            Log.Info(string.Format("Post: Listing all the documents in {0} exchange according to filter {1}", this.ActiveEmail, filter));

            var allDocuments = new List<DocumentInfo>();

            // Exchange documents are listed newest first.
            bool orderAscending = false;
            var order = ApiDocumentOrder.DATE;

            int pageSize = 500;
            int pageNum = 0;

            GetDocumentsListResponse gdlres = null;

            int totalInWS = -1;
            int totalWS = 0;
            // As in room listing, an empty page ends the loop even if the server's total is not
            // reached.
            while (totalInWS == -1 || totalWS < totalInWS)
            {
                // The API base is joined into the format string, and the query ends with a
                // trailing '&'.
                string url = string.Format(m_Connection.ServerApiUrl + "/documents/" +
                    "?order={0}&orderAscending={1}&pageSize={2}&pageNumber={3}&filter={4}&",
                    order, orderAscending, pageSize, pageNum, filter);


                DalmeDexRequest wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);

                string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache);

                gdlres = new GetDocumentsListResponse(content);
                totalInWS = int.Parse(gdlres.DocumentsInfo.total);

                Logger.Log.Info("Response: There are " + totalInWS.ToString() + " documents in page " + pageNum);

                totalWS += gdlres.DocumentsInfo.documents.Count;

                if (totalInWS <= 0 || gdlres.DocumentsInfo.documents.Count <= 0)
                {
                    break;
                }

                allDocuments.AddRange(gdlres.DocumentsInfo.documents);
                pageNum++;
            }

            return allDocuments.Cast<IDocumentInfo>().ToList();
        }

        /// <summary>
        /// Gets all the guids of documents that were revoked or deleted by the users, in the past.
        /// </summary>
        /// <param name="startTime">The earliest delete date, UTC time.</param>
        /// <returns>A list of guids string.</returns>
        public HashSet<string> GetDeletedOrRevokedDocIds(DateTime? startTime)
        {
            // A set is used because the same document can appear in both replies; each ID is kept
            // once.
            var docIDs = new HashSet<string>();
            var url = m_Connection.ServerApiUrl + "/documents/listRevokedAndDeleted";
            // Without a start time, an empty JSON object is sent, which requests the full history.
            var json = startTime != null ?
                new ListRevokedAndDeletedRequest(startTime.Value).ToString():
                BaseJsonMessage.EMPTY_JSON;

            // The exchange list is read first and the room list second, into the same set.
            this.HandleRevokeRequestAndReponse(url, json, docIDs);

            url = m_Connection.ServerApiUrl + "/rooms/documents/listRevokedAndDeleted";
            this.HandleRevokeRequestAndReponse(url, json, docIDs);
            
            return docIDs;
        }

        /// <summary>
        /// Gets all the guids of documents that were deleted by the users, in the past.
        /// </summary>
        /// <param name="startTime">The earliest delete date, UTC time.</param>
        /// <returns>A list of guids string.</returns>
        public List<string> GetDeletedDocIds(DateTime? startTime, bool exchange)
        {
            // The exchange flag picks one endpoint; this method reads only the deleted IDs from
            // the reply, not the revoked ones.
            var url = m_Connection.ServerApiUrl;
            if(exchange)
            {
                url += "/documents/listRevokedAndDeleted";
            }
            else
            {
                url += "/rooms/documents/listRevokedAndDeleted";
            }

            var wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            var json = startTime != null ?
                new ListRevokedAndDeletedRequest(startTime.Value).ToString() :
                BaseJsonMessage.EMPTY_JSON;

            var content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            var response = ListRevokedAndDeletedResponse.CreateFromJson(content);
            if (response == null)
            {
                return null;
            }
            else
            {
                // Null when the reply cannot be parsed, which is different from an empty list.
                return response.deletedDocumentGuids;
            }
        }

        public IDocumentInfo GetCmisDocumentInfo(string path, string workspaceGuid)
        {
            string url = m_Connection.ServerApiUrl + "/transient/workspace/document/info";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            string json = new CmisDocumentInfoRequest(path, workspaceGuid).ToString();

            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return DocumentInfo.CreateFromJson(response);
        }

        public IDocumentInfo GetDocumentInfo(string docId, int roomId = -1)
        {
            string url = this.m_Connection.ServerApiUrl;
            // -1 means no room, and the document is fetched by its ID alone.
            if (roomId != -1)
            {
                url += String.Format("/rooms/{0}/documents/{1}", roomId, docId);
            }
            else
            {
                url += String.Format("/documents/{0}", docId);
            }


            DalmeDexRequest wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return DocumentInfo.CreateFromJson(response);
        }

        public IOrganizationPolicies GetOrganizationPolicyByDocument(string docId = "")
        {
            string url = m_Connection.ServerApiUrl + "/organizations/policy/document/list";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            // An empty document ID is sent as given when the caller passes none.
            string json = new GetOrganizationPolicyByDocumentRequest(docId).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // Policy replies can exceed JavaScriptSerializer's default length limit, so the limit
            // is raised to the largest int before deserializing.
            serializer.MaxJsonLength = Int32.MaxValue;
            return serializer.Deserialize<OrganizationPolicies>(content);


        }

        public IOrganizationPolicies GetOrganizationPolicyByCmisWorkspace(string uuid)
        {
            string url = m_Connection.ServerApiUrl + "/transient/workspace/policy/document/list";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            // Same as the document form, but keyed by CMIS workspace UUID.
            string json = new GetOrganizationPolicyByWorkspace(uuid).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            serializer.MaxJsonLength = Int32.MaxValue;
            return serializer.Deserialize<OrganizationPolicies>(content);

        }

        public List<IDocumentInfo> MultiGetDocumentInfo(int roomId, List<string> docIds)
        {
            string url = m_Connection.ServerApiUrl + String.Format("/rooms/documents/info/list");
            DalmeDexRequest wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);
            string json = new MultiGetDocumentInfoRequest(roomId, docIds).ToString();
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            // This reply's documents are read from items rather than documents.
            return new GetDocumentsListResponse(response).DocumentsInfo.items.Cast<IDocumentInfo>().ToList();
        }

        public List<IPermittedEntity> GetGroupsInWorkspace(int roomId)
        {
            string url = m_Connection.ServerApiUrl + String.Format("/rooms/{0}/groups", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            var permittedEntities = new ListPermittedEntitiesResponse(response);

            // Returns the groups of the room as permitted entities.
            return permittedEntities.PermittedEntityList.items.Cast<IPermittedEntity>().ToList();
        }

        public IPermittedEntity GetGroupMembers(int roomId, string groupName)
        {
            // The group name is placed into the path as given.
            string url = m_Connection.ServerApiUrl + String.Format("/rooms/{0}/groups/{1}", roomId, groupName);
            DalmeDexRequest wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return FullPermittedEntityJson.CreateFromJson(response);

        }

        public bool IsSharedWS(int roomId)
        {
            // Fetches full room info from the server just to read the Shared flag.
            var vdr = GetRoomInfo(roomId);
            return vdr.Shared;
        }

        public IVDR GetRoomInfo(int roomId)
        {
            string url = m_Connection.ServerApiUrl + String.Format("/rooms/{0}/info?includeWorkspacePolicyData=true", roomId);
            var wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            // Sent as a POST with no body, and workspace policy data requested in the query.
            var response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return RoomInfo.CreateFromJson(response);
        }

        public string GetDocumentLinkById(string docId, LinkType type)
        {
            string link = string.Empty;
            string url = m_Connection.ServerApiUrl + "/rooms/document/links";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new FileRequest(docId).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            // A null reply leaves the link empty.
            if (content != null)
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                var respMap = serializer.DeserializeObject(content) as Dictionary<string, object>;

                // The link type picks the reply key, and the value is appended to ServerUrl, not
                // ServerApiUrl. QUICKSHARE reads quickShareLink, so a value "/q/1" gives ServerUrl
                // followed by "/q/1".
                link = m_Connection.ServerUrl + respMap[LinkTypeToName(type)];
            }

            return link;
        }

        public string GetRoomLinkById(int roomId, LinkType type)
        {
            string link = string.Empty;
            string url = m_Connection.ServerApiUrl + string.Format("/rooms/{0}/links", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            // POST with no body; the room ID is in the path.
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            if (content != null)
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                var respMap = serializer.DeserializeObject(content) as Dictionary<string, object>;
                link = m_Connection.ServerUrl + respMap[LinkTypeToName(type)];
            }

            return link;
        }

        public string GetFolderLink(int roomId, string relativePath, LinkType type)
        {
            string link = string.Empty;
            string url = m_Connection.ServerApiUrl + string.Format("/rooms/{0}/folder/links", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new FolderRequest(relativePath).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            if (content != null)
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                var respMap = serializer.DeserializeObject(content) as Dictionary<string, object>;

                // Built the same way as document links, with the folder path sent in the body.
                link = m_Connection.ServerUrl + respMap[LinkTypeToName(type)];
            }

            return link;
        }

        public List<IDocumentVersion> GetDocumentVersions(string docId)
        {
            string url = m_Connection.ServerApiUrl + "/rooms/documents/versions";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            string json = new GetDocVersionsReqeust(docId).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            // An empty reply gives an empty list, not null.
            if (string.IsNullOrEmpty(content))
            {
                return new List<IDocumentVersion>();
            }

            return GetDocVersionsResponse.CreateFromJson(content).Items.Cast<IDocumentVersion>().ToList();
        }


        public List<IPermittedEntityName> GetUsersByPrefix(int? roomId, string prefix,
            List<EntityType> types, bool showOnlyMyOrg, int pageSize, int page, out long totalResults)
        {
            int totalsofar = 0;

            // A page size of -1 asks for every match, fetched in pages of 100.
            bool getAllResults = pageSize == -1;
            if (getAllResults)
            {
                pageSize = 100;
            }

            List<IPermittedEntityName> nameList = new List<IPermittedEntityName>();
            string url = m_Connection.ServerApiUrl + string.Format("/users/list");
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new ListUsersRequest(roomId, prefix, types, showOnlyMyOrg, page, pageSize).ToString();
            var response = ListUserResponse.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 10, APIVersion.APIV2, RequestCacheLevel.BypassCache));
            // The total from the first reply is the target for the loop below and is passed back
            // to the caller.
            totalResults = response.Total;

            if (response.Items != null)
            {
                totalsofar += response.Items.Count;
                nameList.AddRange(response.Items.Cast<IPermittedEntityName>());

                if (getAllResults)
                {
                    // Pages are fetched in order from the caller's page: with 250 matches starting
                    // at page 0, replies of 100, 100 and 50 bring the count to 250. An empty page
                    // also stops the loop.
                    while (totalsofar < totalResults)
                    {
                        page++;
                        wreq = new DalmeDexRequest(m_Connection, this.SID, this);

                        json = new ListUsersRequest(roomId, prefix, types, showOnlyMyOrg, page, pageSize).ToString();
                        response = ListUserResponse.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 10, APIVersion.APIV2, RequestCacheLevel.BypassCache));
                        if (response.Items == null || response.Items.Count == 0)
                        {
                            break;
                        }
                        totalsofar += response.Items.Count;
                        nameList.AddRange(response.Items.Cast<IPermittedEntityName>());
                    }
                }
            }

            return nameList;
        }

        /// <summary>
        /// Downloads a document from the server with specified url.
        /// </summary>
        /// <param name="path">The path of the document on the server, e.g. users/account/email/files/guid/1/download</param>
        /// <returns>The downloaded file as a string</returns>
        public string DownloadString(string path, RequestCacheLevel cacheLevel = RequestCacheLevel.Default)
        {
            // Raw download relative to ServerUrl; see DownloadBuffer.
            return DownloadBuffer(path, cacheLevel);
        }

        /// <summary>
        /// Downloads a document from the server with specified url and saves to disk, after receiving the buffer.
        /// </summary>
        /// <param name="url">The url of the document on the server, e.g. users/account/email/files/guid/1/download</param>
        /// <param name="destinationPath">The destination path on disk to save the document with the http extension</param>
        public void DownloadFile(string url, string destinationPath, RequestCacheLevel cacheLevel = RequestCacheLevel.Default)
        {
            // The path is joined to the plain server URL, not the API URL, and the request carries
            // no session ticket.
            url = m_Connection.ServerUrl + "/" + url;
            DalmeDexRequest wreq = new DalmeDexRequest(this.Connection);
            // Redirects are followed, so a path that redirects to the file is still saved.
            wreq.AllowAutoRedirect = true;

            HttpWebResponse webResponse = wreq.HttpGetWebResponse(url, RequestMethod.Get, null, null, APIVersion.APIV1, cacheLevel);

            if (webResponse != null)
            {
                try
                {
                    using (BinaryReader reader = new BinaryReader(webResponse.GetResponseStream()))
                    {
                        // The chunk size comes from the DownloadBufferSize setting, with 4000 when
                        // it is not set.
                        byte[] buffer = new byte[Settings.Portable.GetIntSafe("DownloadBufferSize", 4000)];
                        // Starting at 1 lets the loop run at least once; it ends when Read returns
                        // 0 at the end of the stream.
                        int read = 1;
                        int total = 0;
                        // File.Create truncates any existing file at destinationPath.
                        using (BinaryWriter writer = new BinaryWriter(File.Create(destinationPath)))
                        {
                            while (read != 0)
                            {
                                read = reader.Read(buffer, 0, buffer.Length);
                                total += read;

                                writer.Write(buffer, 0, read);
                            }
                        }
                    }
                }
                finally
                {
                    // The response is disposed even when reading or writing throws; the exception
                    // still reaches the caller.
                    webResponse.Dispose();
                }
            }
        }

        [Obsolete("Please use the protected method")]
        public void GetUserKeys(
            out string privateUK, out string publicUK,
            out string privateDomainKey, out string publicDomainKey,
            out string privateEveryoneKey, out string publicEveryoneKey)
        {
            string domain = ActiveEmail.Substring(ActiveEmail.IndexOf('@') + 1);
            string userAccount = ActiveEmail.Substring(0, ActiveEmail.IndexOf('@'));

            string url = m_Connection.ServerApiUrl + "/users/" + domain + "/" + userAccount + "/keys";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            GetKeysResponse keysResponse = GetKeysResponse.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache));

            privateUK = keysResponse.userKeys.privateKey;
            publicUK = keysResponse.userKeys.publicKey;
            privateDomainKey = keysResponse.domainKeys.privateKey;
            publicDomainKey = keysResponse.domainKeys.publicKey;
            privateEveryoneKey = keysResponse.everyoneKeys.privateKey;
            publicEveryoneKey = keysResponse.everyoneKeys.publicKey;
        }

        public void GetUserKeys(string publicKey,
            out string privateUK, out string publicUK,
            out string privateDomainKey, out string publicDomainKey,
            out string privateEveryoneKey, out string publicEveryoneKey)
        {
            string url = m_Connection.ServerApiUrl + "/users/keys";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new GetKeysRequest(publicKey).ToString();

            // This form sends the public key in a POST body instead of putting the email in the
            // path; the six outputs are filled in the same way.
            GetKeysResponse keysResponse = GetKeysResponse.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json,
                "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));

            privateUK = keysResponse.userKeys.privateKey;
            publicUK = keysResponse.userKeys.publicKey;
            privateDomainKey = keysResponse.domainKeys.privateKey;
            publicDomainKey = keysResponse.domainKeys.publicKey;
            privateEveryoneKey = keysResponse.everyoneKeys.privateKey;
            publicEveryoneKey = keysResponse.everyoneKeys.publicKey;
        }

        public void GetRmsUserKeys(out string privateUK, out string publicUK)
        {
            string url = m_Connection.ServerApiUrl + "/users/keys/rms";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            // Only the user key pair is read from this reply.
            GetKeysResponse keysResponse = GetKeysResponse.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache));

            privateUK = keysResponse.userKeys.privateKey;
            publicUK = keysResponse.userKeys.publicKey;
        }

        public DateTime? GetRmsStubsUpdateTime()
        {
            string url = m_Connection.ServerApiUrl + "/organizations/subdomain/rms/enrollment/lastUpdateDate";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            try
            {
                // Any failure, including a bad reply, is logged as a warning and gives null, so
                // callers cannot tell "never updated" from "failed".
                var response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, string.Empty,
                    "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

                return GetRMSEnrollmentUpdateTimeResponse.CreateFromJson(response).lastUpdateDate;
            }
            catch (Exception)
            {
                Log.Warn("Couldn't determine enrollment last update time.");
            }
            return null;
        }

        public void GetRmsStubsZipped(string filePath)
        {
            string url = m_Connection.ServerApiUrl + "/documents/rms/enrollment/download/zip";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            // The subdomain host name goes in the body, and this call uses API version 3.
            string json = new GetRMSTemplatesRequest(m_Connection.SubdomainHostName).ToString();

            // The response is streamed to filePath in chunks, the same way as DownloadFile.
            HttpWebResponse webResponse = wreq.HttpGetWebResponse(url, RequestMethod.Post, null, json, null, "application/json", true, 300, APIVersion.APIV3, RequestCacheLevel.BypassCache);

            if (webResponse != null)
            {
                try
                {
                    using (BinaryReader reader = new BinaryReader(webResponse.GetResponseStream()))
                    {
                        byte[] buffer = new byte[Settings.Portable.GetIntSafe("DownloadBufferSize", 4000)];
                        int read = 1;
                        int total = 0;
                        using (BinaryWriter writer = new BinaryWriter(File.Create(filePath)))
                        {
                            while (read != 0)
                            {
                                read = reader.Read(buffer, 0, buffer.Length);
                                total += read;
                                writer.Write(buffer, 0, read);
                            }
                        }
                    }
                }
                finally
                {
                    webResponse.Dispose();
                }
            }
        }

        public bool RefreshLoggedUserPlan()
        {
            // Reloads the plan and rooms using the current ticket, and returns the sign-in
            // manager's result.
            return this.m_SignInManager.LoadUserPlanAndVDRsFromServer(this.SID);
        }

        public List<IPermittedEntityName> GetEmailsByPrefix(string prefix)
        {
            // The prefix is URL-encoded before it is placed in the query; AD lookup is turned on.
            var url = this.m_Connection.ServerApiUrl + string.Format("/organizations/autocomplete/exchange?prefix={0}&ad=true&",
                HttpUtility.UrlEncodeUnicode(prefix));

            var wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);
            var autocompleteResult = AutoCompleteResponse.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache));

            var result = new List<IPermittedEntityName>();
            if (autocompleteResult.Items == null || autocompleteResult.Items.Count == 0)
            {
                return result;
            }

            foreach (var item in autocompleteResult.Items)
            {
                var entity = new PermittedEntityName();
                entity.Address = item.Name;
                // Distribution lists are checked first. An entry with an AD group GUID becomes an
                // ACTIVE_DIRECTORY_GROUP with that GUID as its Name, and any other entry is a
                // USER.
                if (item.DistributionList)
                {
                    entity.EntityType = EntityType.DISTRIBUTION_LIST;
                }
                else if (!string.IsNullOrEmpty(item.ActiveDirectoryGroupGuid))
                {
                    entity.EntityType = EntityType.ACTIVE_DIRECTORY_GROUP;
                    entity.Name = item.ActiveDirectoryGroupGuid;
                }
                else
                {
                    entity.EntityType = EntityType.USER;
                }
                result.Add(entity);
            }
            return result;
        }

        public void SetUserRoomList(IEnumerable<int> roomIds)
        {
            // Room IDs are stored as one comma-separated value under a fixed key in the user's
            // server-side browsing data; for example [3, 17] is stored as "3,17".
            var list = string.Join(",", roomIds.Select(x => x.ToString()).ToArray());
            this.SetUserBrowsingData(ROOM_LIST_KEY, list);
        }

        private const string ROOM_LIST_KEY = "WindowsSyncedRooms";
        public List<int> GetUserRoomList()
        {
            var result = new List<int>();
            var data = this.GetUserBrowsingData();
            if (data != null)
            {
                var roomListKv = data.items.FirstOrDefault(x => x.key == ROOM_LIST_KEY);
                if (roomListKv != null)
                {
                    // Empty parts are dropped, so "" gives an empty list; a non-numeric part makes
                    // int.Parse throw.
                    result = roomListKv.value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x)).ToList();
                }
            }
            return result;
        }
        public List<String> GetImageTypes()
        {
            try
            {
                // Types are fetched once and cached. A failed load leaves the cache null, so the
                // next call tries again.
                if (m_DocTypes == null)
                {
                    LoadFileTypes();
                }

                return m_DocTypes.Where(x => x.IsImageType).Select(x => x.Extension).ToList();
            }
            catch (Exception ex)
            {
                Log.WarnException("Failed to read image types from server, returning default values", ex);
                // Any failure, whether in the load or in reading the cache, returns the built-in
                // image list.
                return DEFAULT_IMAGE_TYPES;
            }
        }

        public List<String> GetSupportedTypes()
        {
            try
            {
                if(m_DocTypes == null)
                {
                    LoadFileTypes();
                }

                // Same cached list as GetImageTypes, filtered by the supported flag instead.
                return m_DocTypes.Where(x => x.IsSupportedByWD).Select(x => x.Extension).ToList();
            }
            catch (Exception ex)
            {
                Log.WarnException("Failed to read image types from server, returning default values", ex);
                return DEFAULT_SUPPORTED_TYPES;
            }
        }

        public ICustomizationResponse GetCustomLinks()
        {
            string url = m_Connection.ServerApiUrl + "/organizations/customizations/subdomain/list";

            // Customizations are fetched without a session ticket, with a short 10 timeout.
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection);
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, System.String.Empty, "application/json", 10, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return CustomizationResponse.CreateFromJson(content);
        }

        public FileUploader CreateFileUploader()
        {
            // The uploader and downloader are handed this session, so they share its ticket and
            // counters.
            return new FileUploader(this);
        }

        public DocumentDownloader CreateFileDownloader()
        {
            return new DocumentDownloader(this);
        }

        public HttpWebRequest CreateRequest(string url)
        {
            // A plain HttpWebRequest with the connection's proxy settings applied through ref.
            var innerRequest = WebRequest.Create(url) as HttpWebRequest;
            this.Connection.ApplyProxySettings(ref innerRequest);
            return innerRequest;
        }
        #endregion

        public void UpdateUploadSpeed(float speed)
        {
            lock (m_SpeedLock)
            {
                m_CurrentUploadSpeed = speed;
            }
        }

        public void UpdateBytesSent(long bytes)
        {
            lock (m_SentBytesLock)
            {
                // Adds to the total; callers report the bytes sent since their last report.
                m_CurrentSentBytes += bytes;
            }
        }

        // Renew session when session invalidated.
        public RestartStatus SessionIdExpired(string oldSid)
        {
            EndSession();

            // RenewSession does nothing when another thread is already renewing or the ticket has
            // already changed, and reports RestartNotNeeded in those cases.
            RestartStatus result = RenewSession(oldSid);

            if (result == RestartStatus.RestartFailed)
            {
                // SessionExpired is raised only when the renewal itself failed.
                ReportSessionEnded();
            }

            return result;
        }

        /// <summary>
        /// When HttpRequest failed with WebException we notify the WELSAVO that the connection was lost
        /// </summary>
        public void LostConnectionToTheInternet()
        {
            bool shouldReportConnectionLost = false;

            // Only the thread that sees the flag go from true to false reports the loss, so a
            // burst of failing requests raises ConnectionLost once.
            lock (m_ConnectionLock)
            {
                if (m_ConnectedToTheInternet == true)
                {
                    m_ConnectedToTheInternet = false;
                    shouldReportConnectionLost = true;
                }
            }

            //if we already reported connection lost, no need to do it again
            if (shouldReportConnectionLost)
            {
                // The event is raised outside the lock. If no handler is attached, the flag is set
                // back to true so the loss can be reported once a handler is attached.
                if (!ReportConnectionLost())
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
            if (ProxyAuthenticationRequired != null)
            {
                ProxyAuthenticationRequired.Invoke(this);
            }
        }

        public void EstablishedConnectionToTheInternet()
        {
            //needs only one session thread to report reconnect
            bool shouldReportConnectionEstablished = false;

            // Mirror of LostConnectionToTheInternet: only the false-to-true change is reported,
            // and only once.
            lock (m_ConnectionLock)
            {
                if (m_ConnectedToTheInternet == false)
                {
                    m_ConnectedToTheInternet = true;
                    shouldReportConnectionEstablished = true;
                }
            }

            if (shouldReportConnectionEstablished)
            {
                // Without a ConnectionEstablished handler, the flag returns to false, which also
                // keeps Connected false.
                if (!ReportConnectionEstablished())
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
                // The local clock is read at the same moment the server time is stored, so the two
                // values form a pair.
                m_LastLocalTime = DateTime.Now;
                m_LastServerTime = serverTime;
            }
        }

        public void GetServerTime(out DateTime lastServerTime, out DateTime lastLocalTime)
        {
            lock (m_ServerTimeLock)
            {
                // Both values are read under the same lock, so they always come from one
                // SetServerTime call.
                lastLocalTime = m_LastLocalTime;
                lastServerTime = m_LastServerTime;
            }
        }

        public void BeforeSendingRequest(WebHeaderCollection webHeaderCollection)
        {
            if (BeforeSendRequest != null)
            {
                BeforeSendRequest.Invoke(this, webHeaderCollection);
            }
        }

        public string GetToken()
        {
            return SID;
        }

        public void CaughtSocketException(SocketException socketException)
        {
            if (SocketExceptionCaught != null)
            {
                SocketExceptionCaught.Invoke(this, socketException);
            }
        }

        public void WaitForRenewal()
        {
            // The lock is taken and released at once; this only blocks while RenewSession holds
            // m_RenewLock, and returns as soon as the renewal ends.
            lock (m_RenewLock)
            {
                //we only want to block if there is a renewal lock and we will wait only until it has been renewed,
                //so no need to do anything within the lock
            }
        }
        #endregion

        #region File Operations
        /// <summary>
        /// Delete a file from the server
        /// </summary>
        /// <param name="guid">File id</param>
        /// <returns>success or failure</returns>
        /// <remarks>The method deletes a file from the users exchane or logged user</remarks>
        public bool DeleteDocument(string guid, DeviceType dt = DeviceType.UNKNOWN)
        {
            string url = m_Connection.ServerApiUrl + "/documents/delete";
            // A single document is sent as a one-item list.
            string json = new DeleteDocumentRequest(new List<string>() { guid }, false, string.Empty, dt).ToString();

            var wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            var serializer = new JavaScriptSerializer();
            // The reply's fullSuccess value is returned; a missing key or a non-bool value throws.
            return (bool)(serializer.DeserializeObject(response) as Dictionary<string, object>)["fullSuccess"];
        }

        /// <summary>
        /// Delete a document from a specific workspace
        /// </summary>
        /// <param name="guid">Document ID</param>
        /// <returns>Success or Failure</returns>
        public bool DeleteDocumentFromWorkspace(string guid, int workspaceId, DeviceType dt = DeviceType.UNKNOWN)
        {
            // Same request as DeleteDocument, but sent to the room's delete endpoint.
            string url = this.m_Connection.ServerApiUrl + "/rooms/" + workspaceId + "/documents/delete";
            string json = new DeleteDocumentRequest(new List<string>() { guid }, false, string.Empty, dt).ToString();

            var wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            var serializer = new JavaScriptSerializer();
            return (bool)(serializer.DeserializeObject(response) as Dictionary<string, object>)["fullSuccess"];
        }

        /// <summary>
        /// Rename a document
        /// </summary>
        /// <param name="roomId">Room ID</param>
        /// <param name="docId">Document ID</param>
        /// <param name="newName">New name of the document</param>
        /// <param name="dt">Device Type</param>
        public void RenameDocument(int roomId, string docId, string newName, DeviceType dt)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/documents/{1}/rename", roomId, docId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new RenameRequest(newName, dt).ToString();

            // 1 * 60 * 60 gives a timeout of 3600, in the same units as the 60 used elsewhere.
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 1 * 60 * 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        /// <summary>
        /// Move the document to a new path on the server
        /// </summary>
        /// <param name="roomId">The VDR ID of the document</param>
        /// <param name="docId">The document ID</param>
        /// <param name="newPath">The new path</param>
        [Obsolete("Please use MoveDocumentByFolderId instead")]
        public void MoveDocument(int roomId, string docId, string newPath)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/move", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new MoveDocumentRequest(docId, newPath).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 1 * 60 * 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            var response = BulkOperationResponse.CreateFromJson(content);
            // A partial failure throws only when the reply lists error items, and it uses the
            // first error of the first item. Without error items, the method returns quietly.
            if (!response.FullSuccess)
            {
                if (response.ErrorItems.Count > 0)
                {
                    throw new ServerException(url, response.ErrorItems[0].ServerErrors[0]);
                }
            }
        }

        /// <summary>
        /// Move the document to a new folder on the server
        /// </summary>
        /// <param name="roomId">The VDR ID of the document</param>
        /// <param name="docId">The document ID</param>
        /// <param name="targetFolder">Target Folder Id, null for root</param>
        public void MoveDocumentByFolderId(int roomId, string docId, long? targetFolder, DeviceType dt)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/move", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new MoveDocumentByIdRequest(docId, targetFolder, dt).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 1 * 60 * 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            // Same error rule as MoveDocument; a null target folder means the room root.
            var response = BulkOperationResponse.CreateFromJson(content);

            if (!response.FullSuccess)
            {
                if (response.ErrorItems.Count > 0)
                {
                    throw new ServerException(url, response.ErrorItems[0].ServerErrors[0]);
                }
            }
        }
        #endregion

        #region Server-side file operations
        [Obsolete("Please use CreateFolderById instead")]
        public void CreateFolder(int roomId, string path)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/folders/create", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new FolderRequest(path).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public IServerFolder CreateFolderById(int roomId, string name, long? parentFolder, DeviceType dt)
        {
            // The room ID is not placed in the path; it travels in the body along with the parent
            // folder and the name.
            string url = Connection.ServerApiUrl + String.Format("/rooms/folders/create", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new CreateFolderRequest(roomId, parentFolder, name, dt).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return ServerFolder.CreateFromJson(content);
        }

        [Obsolete("Please use DeleteFolderById instead")]
        public void DeleteFolder(int roomId, string path, DateTime excludeAfter, DeviceType dt = DeviceType.UNKNOWN)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/folders/delete", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new FolderRequest(path).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void DeleteFolderById(int roomId, long folderId, DeviceType dt = DeviceType.UNKNOWN)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/folders/delete", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            // The folder is named by ID rather than by path.
            string json = new FolderIdRequest(folderId, dt).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        [Obsolete("Please use RenameFolderById instead")]
        public void RenameFolder(int roomId, string path, string newName)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/folders/rename", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new RenameFolderRequest(path, newName).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void RenameFolderById(int roomId, long folderId, string newName, DeviceType dt)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/folders/rename", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            // The folder ID, the device type and the new name are all sent in the body.
            string json = new RenameFolderByIdRequest(folderId, dt, newName).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        [Obsolete("Please use MoveFolderById instead")]
        public void MoveFolder(int roomId, string oldPath, string newPath)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/folders/move", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new MoveFolderRequest(oldPath, newPath).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void MoveFolderById(int roomId, long folderId, long? targetFolderId, DeviceType dt)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/folders/move", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            // A null target folder ID is sent as given, and the room ID travels in the body.
            string json = new MoveFolderByIdRequest(roomId, folderId, targetFolderId, dt).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public IVDR CreateRoom(string name, string description, string roomType = null)
        {
            string url = Connection.ServerApiUrl + "/rooms/create";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            // The active email is the only admin of the new room.
            string json = new CreateWSRequest(name, description, new List<string>() { ActiveEmail }, roomType, true).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return RoomInfo.CreateFromJson(content);
        }

        public IVDR CreateRoom(string name, string description, List<string> admins, string roomType = null)
        {
            string url = Connection.ServerApiUrl + "/rooms/create";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new CreateWSRequest(name, description, admins, roomType, true).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return RoomInfo.CreateFromJson(content);
        }

        public IVDR CreatePersonalWS(string name, string description)
        {
            string url = Connection.ServerApiUrl + "/rooms/create";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            // Personal workspaces are created through the same endpoint, with the active email
            // passed on its own.
            string json = new CreateWSRequest(name, description, ActiveEmail, true, true).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return RoomInfo.CreateFromJson(content);
        }

        public void DeleteRoom(int roomId)
        {
            // Empty body, with the room ID in the path.
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/delete", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = string.Empty;

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void DeleteRoomPermanently(int roomId)
        {
            string url = Connection.ServerApiUrl + string.Format("/rooms/delete", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            // Unlike DeleteRoom, this sends the room ID in the body together with a true flag.
            string json = new RoomDeleteRequest(roomId, true).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public IVDR RenameRoom(int roomId, string newName)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/{0}/edit", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            // Only the name is changed, and the updated room info from the reply is returned.
            string json = new RenameWSRequest(newName, true).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return RoomInfo.CreateFromJson(content);
        }
        #endregion

        #region Room Operation
        public void AddMemberToGroup(int roomId, string groupName, string memberAddress)
        {
            Log.Info("Post: add user to group. roomId=" + roomId.ToString() + " groupName=" + groupName + " memberAddress=" + memberAddress);
            // The room ID and group name are built into the path as given, and the member goes in
            // the body.
            string url = m_Connection.ServerApiUrl + "/rooms/" + roomId.ToString() + "/groups/" + groupName + "/members/add";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new AddUserToGroupRequest(memberAddress).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void RemoveMemberFromGroup(int roomId, string groupName, string memberAddress)
        {
            Log.Info("Post: remove user from group. roomId=" + roomId.ToString() + " groupName=" + groupName + " memberAddress=" + memberAddress);

            string url = m_Connection.ServerApiUrl + "/rooms/" + roomId.ToString() + "/groups/" + groupName + "/members/remove";

            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new RemoveUserFromGroupRequest(memberAddress).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void RemoveEntityFromWorkspace(int roomId, string address, EntityType entityType)
        {
            string url = this.Connection.ServerApiUrl + string.Format("/rooms/{0}/entities/delete", roomId);

            DalmeDexRequest wreq = new DalmeDexRequest(this.Connection, this.SID, this);

            // One entity is removed per call, wrapped in a one-item list.
            var json = new RemoveEntityFromRoomRequest()
            {
                entities = new List<PermittedEntityJson>() 
                        {
                            new PermittedEntityJson(address, entityType)
                        }
            }.ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public IBulkOperationResponse EditDocumentsAndFoldersPermissions(EditPermissionsParams editParams)
        {
            // The log line lists every document GUID being changed.
            Log.Info("Attempting to edit params for documents " + string.Join(", ", editParams.DocumentGuids.ToArray()));
            var url = Connection.ServerApiUrl + string.Format("/rooms/{0}/documents/permissions/edit", editParams.RoomId);
            var wreq = new DalmeDexRequest(Connection, SID, this);

            var json = new EditPermissionsRequest(editParams).ToString();
            var content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            // Partial failures are returned to the caller inside the bulk response instead of
            // being thrown.
            return BulkOperationResponse.CreateFromJson(content);
        }

        [Obsolete("To be removed 1.8.2016")]
        public void ShareRoomBackwardCompatibility(int room, List<IPermittedEntityBase> contributors, List<IPermittedEntityBase> visitors, string subject, string message)
        {
            string url = m_Connection.ServerApiUrl + String.Format("/rooms/share");
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            var json = new ShareRoomRequest(room, contributors, visitors, subject, message).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 10, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public IBulkOperationResponse ShareRoom(string role, List<IPermittedEntityBaseLower> newEntities, int roomId,
            EntityPermissions permissions, string subject, string message)
        {
            var url = String.Format("{0}/rooms/folders/entity/add", m_Connection.ServerApiUrl);
            // The new entities, role, permissions and the invitation subject and message are sent
            // to the folder entity endpoint, with a leading true flag.
            var request = new ShareFolderRequest(true, role, newEntities, roomId, permissions, subject, message);
            var wreq = new DalmeDexRequest(m_Connection, SID, this);
            var json = request.ToString();
            var content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return BulkOperationResponse.CreateFromJson(content);
        }

        public DefaultPermissions FetchContributorsPermissions()
        {
            var url = String.Format("{0}/organizations/permission/default/contributors/share/list", Connection.ServerApiUrl);
            var wreq = new DalmeDexRequest(Connection, SID, this);
            var json = BaseJsonMessage.EMPTY_JSON;
            var content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 10, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            var response = DefaultPermissionsResponse.CreateFromJson(content);
            // The reply's fields are copied one by one, and the numeric whoCanView is cast to
            // ForwardTypes.
            return new DefaultPermissions
            {
                CanCopy = response.canCopy,
                CanDownloadOriginal = response.canDownloadOriginal,
                CanDownloadProtected = response.canDownloadProtected,
                CanEdit = response.canEdit,
                CanPrint = response.canPrint,
                Curtain = response.curtain,
                DefaultExpirationDays = response.defaultExpirationDays,
                PdfPrint = response.pdfPrint,
                ProgrammaticAccess = response.programmaticAccess,
                Spotlight = response.spotlight,
                Watermark = response.watermark,
                whoCanView = (ForwardTypes)response.whoCanView
            };
        }

        public GetWSRoleListResponse FetchWSRoleList()
        {
            var url = String.Format("{0}/organizations/rooms/roles/list", Connection.ServerApiUrl);
            var wreq = new DalmeDexRequest(Connection, SID, this);
            var json = BaseJsonMessage.EMPTY_JSON;
            var content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 10, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return GetWSRoleListResponse.CreateFromJson(content);
        }

        public DefaultPermissions FetchVisitorsPermissions()
        {
            var url = String.Format("{0}/organizations/permission/default/visitors/share/list", Connection.ServerApiUrl);
            var wreq = new DalmeDexRequest(Connection, SID, this);
            var json = BaseJsonMessage.EMPTY_JSON;
            var content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 10, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            var response = DefaultPermissionsResponse.CreateFromJson(content);
            // Same mapping as FetchContributorsPermissions, from the visitors endpoint.
            return new DefaultPermissions
            {
                CanCopy = response.canCopy,
                CanDownloadOriginal = response.canDownloadOriginal,
                CanDownloadProtected = response.canDownloadProtected,
                CanEdit = response.canEdit,
                CanPrint = response.canPrint,
                Curtain = response.curtain,
                DefaultExpirationDays = response.defaultExpirationDays,
                PdfPrint = response.pdfPrint,
                ProgrammaticAccess = response.programmaticAccess,
                Spotlight = response.spotlight,
                Watermark = response.watermark,
                whoCanView = (ForwardTypes)response.whoCanView
            };
        }
        #endregion

        #region Exchange Operations
        /// <summary>
        /// Copy a local file to the logged user's exchange
        /// </summary>
        /// <param name="uploadInfo">including path and name of the local file and target folder in the cloud</param>
        /// <returns>information about the newly created file</returns>
        public IDocumentInfo CopyDocumentToExchange(IUploadDocumentInfo uploadInfo)
        {
            string url = m_Connection.ServerApiUrl + String.Format("/rooms/copy/exchange");
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            // The upload info's local file and target folder are sent, and the created document's
            // info is returned.
            string json = new CopyToExchangeRequest(uploadInfo).ToString();

            string response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return DocumentInfo.CreateFromJson(response);
        }
        #endregion

        #region Files Configuration
        public void SetModifiedDate(string docId, DateTime modified)
        {
            string url = m_Connection.ServerApiUrl + String.Format("/rooms/setModifiedDate");
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            string json = new SetModifiedDateRequest(docId, modified).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void SetUpdateData(string docId, DateTime? modified, long? size, DeviceType dt)
        {
            string url = m_Connection.ServerApiUrl + String.Format("/rooms/setUpdateData");
            DalmeDexRequest wreq = new DalmeDexRequest(m_Connection, this.SID, this);

            // A null date or size is passed on as null.
            string json = new SetUpdateDataRequest(docId, modified, size, dt).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public bool TryRestoreRoomRecycleBinDocuments(string docGuidsToRestore)
        {
            string url = String.Format("{0}/rooms/recycleBin/documents/restore", Connection.ServerApiUrl);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new DocumentRestoreRequest(docGuidsToRestore).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            // The fullSuccess flag of the reply is returned, so a partial restore gives false.
            return DocumentRestoreResponse.CreateFromJason(content).fullSuccess;
        }
        #endregion

        public void MoveRenameDocument(int roomId, string documentGuidToMove, long? folderId, string documentNewName, DeviceType deviceType)
        {
            string url = String.Format("{0}/rooms/documents/move", Connection.ServerApiUrl);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            // Moves and renames the document in one request; a null folder ID is passed on as
            // given.
            string json = new FileMoveAndRenameRequest(roomId, documentGuidToMove, folderId, documentNewName, deviceType).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            var response = BulkOperationResponse.CreateFromJson(content);

            // Same error rule as MoveDocument: only a reply with error items throws.
            if (!response.FullSuccess)
            {
                if (response.ErrorItems.Count > 0)
                {
                    throw new ServerException(url, response.ErrorItems[0].ServerErrors[0]);
                }
            }
        }

        #region External Integration
        public Dictionary<string, string> TranslateRoomIds(List<string> idsToTranslate, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/rooms/external/translateToIds";
            string json = new TranslateToIDsRequest(idsToTranslate, repo).ToString();

            var response = RoomExternalIdsResponse.CreateFromJson(new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));

            var resultDictionary = new Dictionary<string, string>();
            // The map goes from external ID to internal ID; a repeated external ID keeps the last
            // pair. The pairs (ext "E1", id "5") and (ext "E2", id "9") give {E1:5, E2:9}.
            foreach (IdsCouple couple in response.roomIdsToExternalIds)
            {
                resultDictionary[couple.externalId] = couple.id;
            }
            return resultDictionary;
        }

        public Dictionary<string, string> TranslateFolderIds(List<string> idsToTranslate, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/rooms/folders/external/translateToIds";
            string json = new TranslateToIDsRequest(idsToTranslate, repo).ToString();

            var response = FolderExternalIdsResponse.CreateFromJson(new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));

            var resultDictionary = new Dictionary<string, string>();
            // Same mapping as TranslateRoomIds, built from the folder pairs.
            foreach (IdsCouple couple in response.folderIdsToExternalIds)
            {
                resultDictionary[couple.externalId] = couple.id;
            }
            return resultDictionary;
        }

        public Dictionary<string, string> TranslateDocIds(List<string> idsToTranslate, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/documents/external/translateToIds";
            string json = new TranslateToIDsRequest(idsToTranslate, repo).ToString();

            var response = DocExternalIdsResponse.CreateFromJson(new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));

            var resultDictionary = new Dictionary<string, string>();
            // Same mapping, built from the document UUID pairs.
            foreach (IdsCouple couple in response.documentUuidsToExternalIds)
            {
                resultDictionary[couple.externalId] = couple.id;
            }
            return resultDictionary;
        }

        public List<ExternalData> GetExternalDocumentsData(List<string> idsToRetrieve, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/documents/external/data/list";
            string json = new GetExternalDataRequest(idsToRetrieve, repo).ToString();

            var response = DocumentExternalData.CreateFromJson(new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));
            // The reply's raw external-data entries are converted into ExternalData objects.
            return ExternalData.CreateFromExternalDataJson(response.documentsExternalData);
        }

        public List<ExternalData> GetExternalRoomsData(List<string> idsToRetrieve, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/rooms/external/data/list";
            string json = new GetExternalDataRequest(idsToRetrieve, repo).ToString();

            var response = RoomExternalData.CreateFromJson(new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));
            return ExternalData.CreateFromExternalDataJson(response.roomsExternalData);
        }

        public List<ExternalData> GetExternalFoldersData(List<string> idsToRetrieve, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/rooms/folders/external/data/list";
            string json = new GetExternalDataRequest(idsToRetrieve, repo).ToString();

            var response = FolderExternalData.CreateFromJson(new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));
            return ExternalData.CreateFromExternalDataJson(response.foldersExternalData);
        }

        public IBulkOperationResponse SetExternalDocumentsData(List<ExternalData> docsData, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/documents/external/data/set";
            string json = ExternalData.ToDocumentExternalData(docsData, repo).ToString();

            // The bulk response is returned as it is, so per-item failures are left to the caller.
            return BulkOperationResponse.CreateFromJson(new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));
        }

        public IBulkOperationResponse SetExternalFoldersData(List<ExternalData> foldersData, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/rooms/folders/external/data/set";
            string json = ExternalData.ToFolderExternalData(foldersData, repo).ToString();

            return BulkOperationResponse.CreateFromJson(new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));
        }

        public IBulkOperationResponse SetExternalRoomsData(List<ExternalData> roomsData, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/rooms/external/data/set";
            string json = ExternalData.ToRoomExternalData(roomsData, repo).ToString();

            return BulkOperationResponse.CreateFromJson(new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));
        }

        public IVDR CreateExternalWS(string name, string description, string externalIdentifier, List<string> admins, string externalRepositoryUuid, ExternalRepository repo)
        {
            string url = Connection.ServerApiUrl + "/rooms/create";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);
            var erIdentifier = new ExternalRepositoryIdentifier(repo, externalRepositoryUuid);
            erIdentifier.externalId = externalIdentifier;
            if (admins == null)
            {
                admins = new List<string>();
            }
            if (!admins.Contains(this.ActiveEmail))
            {
                admins.Add(this.ActiveEmail);
            }
            string json = new CreateWSRequest(name, description, admins, erIdentifier).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return RoomInfo.CreateFromJson(content);
        }

        public IServerFolder CreateExternalFolder(int roomId, string name, string externalIdentifier, long? parentFolder, ExternalRepository repo, DeviceType dt)
        {
            string url = Connection.ServerApiUrl + String.Format("/rooms/folders/create", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            // Folders carry only the repository type and external ID, without the repository UUID
            // that rooms use.
            var erIdentifier = new ExternalRepositoryIdentifier(repo);
            erIdentifier.externalId = externalIdentifier;
            string json = new CreateFolderRequest(roomId, parentFolder, name, dt, erIdentifier).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return ServerFolder.CreateFromJson(content);
        }

        public List<IServerFolder> BulkCreateExternalFolders(int roomId, List<string> folderRelativePaths, ExternalRepository repo, DeviceType dt)
        {
            string url = Connection.ServerApiUrl + string.Format("/rooms/folders/external/create");
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new BulkExternalFolderCreateRequest(roomId, repo, dt, folderRelativePaths).ToString();
            // Bulk creation waits up to 5 * 60 = 300 and returns one folder per created path.
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 5 * 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return ServerFolder.MultiCreateFromJson(content);
        }

        public IExternalTransactionResponse CreateExternalFoldersAsync(int roomId, List<string> folderRelativePaths, ExternalRepository repo, DeviceType dt)
        {
            string url = Connection.ServerApiUrl + string.Format("/rooms/folders/external/create/async");
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new BulkExternalFolderCreateRequest(roomId, repo, dt, folderRelativePaths).ToString();
            // Returns a transaction at once instead of the folders; GetExternalTransactionStatus
            // tells when it is done.
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 5 * 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return ExternalTransactionResponse.CreateFromJson(content);
        }

        public void CreateExternalFolderTree(IExternalFolderTreeInfo info)
        {
            string url = Connection.ServerApiUrl + "/rooms/folders/tree/create";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new FoldersTreeCreateRequest(info).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 5 * 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            // Same error rule as MoveDocument.
            var response = BulkOperationResponse.CreateFromJson(content);
            if (!response.FullSuccess)
            {
                if (response.ErrorItems.Count > 0)
                {
                    throw new ServerException(url, response.ErrorItems[0].ServerErrors[0]);
                }
            }
        }

		public IExternalTransactionResponse CreateExternalFolderTreeAsync(IExternalFolderTreeInfo info)
        {
            string url = Connection.ServerApiUrl + "/rooms/folders/tree/create/async";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new FoldersTreeCreateRequest(info).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return ExternalTransactionResponse.CreateFromJson(content);
        }

        public List<IDocumentInfo> CreateExternalDocument(IExternalSubmitInfo info)
        {
            string url = Connection.ServerApiUrl + "/rooms/external/documents/create";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new ExternalSubmitToRoomRequest(info).ToString();

            // Waits up to 10 * 60 = 600, and the created documents come back in the documents list
            // of the reply.
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 10 * 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return (new GetDocumentsListResponse(content)).DocumentsInfo.documents.Cast<IDocumentInfo>().ToList();
        }

        public IExternalTransactionResponse CreateExternalDocumentsAsync(IExternalSubmitInfo info)
        {
            string url = Connection.ServerApiUrl + "/rooms/external/documents/create/async";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new ExternalSubmitToRoomRequest(info).ToString();

            // The async form returns a transaction reply to be polled with
            // GetExternalTransactionStatus.
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return ExternalTransactionResponse.CreateFromJson(content);
        }

        public void EditTransactionStatus(string transactionUUID, ExternalTransactionStatus status)
        {
            string url = Connection.ServerApiUrl + "/organizations/external/transactions/edit";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new TransactionEditRequest(transactionUUID, status).ToString();

            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            // Same error rule as MoveDocument.
            var response = BulkOperationResponse.CreateFromJson(content);
            if (!response.FullSuccess)
            {
                if (response.ErrorItems.Count > 0)
                {
                    throw new ServerException(url, response.ErrorItems[0].ServerErrors[0]);
                }
            }
        }

        /// <summary>
        /// The API returns a boolean to indicate that a transaction is still pending, or if it ended.
        /// In case of a problem, it return with an exception thrown by this function.
        /// </summary>
        /// <returns>True if the transaction is finished, false otherwise.</returns>
        public bool GetExternalTransactionStatus(string transactionUUID)
        {
            string url = Connection.ServerApiUrl + "/rooms/external/transaction/status";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new ExternalTransactionStatusRequest(transactionUUID).ToString();

            var resp = ExternalTransactionStatusResponse.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));
            // READY gives true and IN_PROGRESS gives false; ERROR throws
            // TransactionStatusErrorException, and any other status throws
            // TransactionStatusEmptyException.
            switch (resp.Status)
            {
                case ExternalTransactionStatus.ERROR:
                    throw new TransactionStatusErrorException();
                case ExternalTransactionStatus.IN_PROGRESS:
                    return false;
                case ExternalTransactionStatus.READY:
                    return true;
                default:
                    throw new TransactionStatusEmptyException();
            }
        }

        public List<IExternalRoomResponse> ListExternalRooms(ExternalRepository repo, string externalRepositoryUuid)
        {
            string url = Connection.ServerApiUrl + "/rooms/external/list";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new ExternalRepositoryIdentifier(repo, externalRepositoryUuid).ToString();
            ListExternalRoomsResponse response = ListExternalRoomsResponse.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60,
                APIVersion.APIV2, RequestCacheLevel.BypassCache));

            var result = new List<ExternalRoomResponse>();
            // A missing reply or missing room list gives an empty list rather than null.
            if (response == null || response.externalRooms == null)
            {
                return result.Cast<IExternalRoomResponse>().ToList();
            }

            foreach (RoomExternalDataEx externalRoom in response.externalRooms)
            {
                ExternalRoomResponse externalRoomResponse = new ExternalRoomResponse();
                externalRoomResponse.ExternalId = externalRoom.ExternalId;
                // A room counts as connected unless its status string equals "DISCONNECTED", so a
                // null or unknown status reads as connected.
                externalRoomResponse.IsConnected = externalRoom.ExternalRoomStatus != ExternalRoomStatus.DISCONNECTED.ToString();
                externalRoomResponse.ExternalData = ExternalData.CreateFromExternalDataJson(externalRoom.RoomExternalData);

                result.Add(externalRoomResponse);
            }

            return result.Cast<IExternalRoomResponse>().ToList();

        }

        public void ConnectExternalRooms(List<int> roomIds)
        {
            string url = Connection.ServerApiUrl + "/rooms/external/connected/set";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new RoomConnectRequest(roomIds).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            // Same error rule as MoveDocument.
            var response = BulkOperationResponse.CreateFromJson(content);
            if (!response.FullSuccess)
            {
                if (response.ErrorItems.Count > 0)
                {
                    throw new ServerException(url, response.ErrorItems[0].ServerErrors[0]);
                }
            }
        }

        public void DisconnectExternalRooms(List<int> roomIds)
        {
            string url = Connection.ServerApiUrl + "/rooms/external/disconnected/set";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this);

            string json = new RoomDisconnectRequest(roomIds).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            // Same error rule as MoveDocument.
            var response = BulkOperationResponse.CreateFromJson(content);
            if (!response.FullSuccess)
            {
                if (response.ErrorItems.Count > 0)
                {
                    throw new ServerException(url, response.ErrorItems[0].ServerErrors[0]);
                }
            }
        }
        #endregion

        #region Protector
        public IProtectorGetDocumentTypeResponse GetDownloadType(string externalUUID, string userEmailAddress, string version)
        {
            string url = Connection.ServerApiUrl + "/sharepoint/rooms/documents/info/list";
            // Every call in this region passes an extra true argument when it builds the request.
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this, true);

            string json = new ProtectorGetDocumentTypeRequest(externalUUID, userEmailAddress, version).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return ProtectorGetDocumentTypeResponse.CreateFromJson(content);
        }

        public IProtectorGetDocumentTypeStatusResponse GetDownloadTypeStatus(string transactionUUID)
        {
            // Same status URL as GetExternalTransactionStatus, but the reply is parsed into a
            // different response type and returned without mapping.
            string url = Connection.ServerApiUrl + "/rooms/external/transaction/status";
            DalmeDexRequest wreq = new DalmeDexRequest(Connection, SID, this, true);

            string json = new ProtectorGetDocumentTypeStatusRequest(transactionUUID).ToString();
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            return ProtectorGetDocumentTypeStatusResponse.CreateFromJson(content);
        }

        public IProtectorSendFileResponse SendFile(string externalUUID, string version, byte[] buffer, string fileName)
        {
            Log.Debug("externalUUID: {0}, version: {1}, buffer length: {2}, fileName: {3}", externalUUID, version, buffer.Length, fileName);
            var url = this.Connection.ServerApiUrl + String.Format("/sharepoint/rooms/documents/{0}/{1}/upload",
                externalUUID, version);
            var wreq = new DalmeDexRequest(this.m_Connection, this.SID, this, true);
            // The raw bytes are uploaded with the file name through the buffer overload, and the
            // response is parsed directly.
            var response = wreq.HttpGetWebResponse(url, buffer, APIVersion.APIV2, fileName);

            return ProtectorSendFileResponse.CreateFromJson(response);
        }

        public IProtectorUnSealResponse ProtectorUnSeal(byte[] src, string fileName)
        {
            Log.Debug("buffer length: {0}, fileName: {1}", src.Length, fileName);
            var url = this.Connection.ServerApiUrl + "/sharepoint/rooms/documents/unseal";
            var wreq = new DalmeDexRequest(this.m_Connection, this.SID, this, true);
            // Same upload path as SendFile, to the unseal endpoint.
            var response = wreq.HttpGetWebResponse(url, src, APIVersion.APIV2, fileName);

            return ProtectorUnSealResponse.CreateFromJson(response);
        }


        public byte[] ProtectorUnSealGet(string key)
        {
            Log.Debug("key: {0}", key);

            byte[] result = null;

            var url = this.m_Connection.ServerApiUrl + "/sharepoint/rooms/documents/unseal/get";
            var wreq = new DalmeDexRequest(this.m_Connection, this.SID, this, true);

            var json = new ProtectorUnSealGetRequest(key).ToString();

            // Null is returned when no response object comes back.
            HttpWebResponse webResponse = wreq.HttpGetWebResponse(url, RequestMethod.Post, null, json, null, "application/json", true, 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            if (webResponse != null)
            {
                try
                {
                    using (Stream respStream = webResponse.GetResponseStream())
                    {
                        // The whole body is read into memory in 16384-byte chunks and returned as
                        // one array.
                        var buffer = new byte[16384];

                        using (var ms = new MemoryStream())
                        {
                            int read;
                            while ((read = respStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                ms.Write(buffer, 0, read);
                            }

                            result = ms.ToArray();
                        }
                    }
                }
                finally
                {
                    webResponse.Dispose();
                }
            }

            return result;
        }

        public byte[] ProtectorSeal(string externalUUID, string version, string userEmailAddress)
        {
            byte[] result = null;

            var url = this.m_Connection.ServerApiUrl + "/sharepoint/seal";
            var wreq = new DalmeDexRequest(this.Connection, this.SID, this, true);

            var json = new ProtectorSealRequest(externalUUID, version, userEmailAddress).ToString();

            // Same read as ProtectorUnSealGet; the response is disposed even if reading throws.
            HttpWebResponse webResponse = wreq.HttpGetWebResponse(url, RequestMethod.Post, null, json, null, "application/json", true, 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            if (webResponse != null)
            {
                try
                {
                    using (Stream respStream = webResponse.GetResponseStream())
                    {
                        var buffer = new byte[16384];

                        using (var ms = new MemoryStream())
                        {
                            int read;
                            while ((read = respStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                ms.Write(buffer, 0, read);
                            }

                            result = ms.ToArray();
                        }
                    }
                }
                finally
                {
                    webResponse.Dispose();
                }
            }

            return result;
        }
        #endregion

        public void SetNetworkBandwidthLimit(int? download, int? upload)
        {
            // Either value may be null to remove that user cap; the next read of SyncDownloadLimit
            // or SyncUploadLimit applies the new values.
            this.m_SyncDownloadUserLimit = download;
            this.m_SyncUploadUserLimit = upload;
        }

        public static string GetEmailFromSessionId(string id)
        {
            if(string.IsNullOrEmpty(id))
            {
                return null;
            }
            if (id.IndexOf("user=") == -1)
            {
                return null;
            }
            // The email starts just after "user="; a null or empty ID, or one without "user=",
            // gives null.
            var from = id.IndexOf("user=") + 5;

            var identifier = "&";
            var to = id.IndexOf(identifier, from);

            // When no '&' follows the email, "&pt" is searched for from the start of the ID
            // instead.
            if (to == -1)
            {
                identifier = "&pt";
                to = id.IndexOf(identifier);
            }

            // If the end marker is missing or lies before the email, the email runs to the end.
            // For "x&pt=1&user=u%40d", "&pt" is at 1, which is before 12, so "u%40d" is taken.
            if (to < from)
            {
                to = id.Length;
            }

            var toRemove = to - from;
            return id.Substring(from, toRemove).Replace("%40", "@");
        }

        #region Private Operations
        /// <summary>
        /// Downloads a buffer from the url, the input url is url of document after login.
        /// </summary>
        /// <param name="path">Input path.</param>
        /// <returns>Buffer from server.</returns>
        private string DownloadBuffer(string path, RequestCacheLevel cacheLevel)
        {
            DalmeDexRequest wrequest = new DalmeDexRequest(m_Connection);
            // The path is joined to the plain server URL, and the request has no session ticket;
            // the body is returned as text.
            string url = m_Connection.ServerUrl + "/" + path;
            string content = wrequest.HttpWebRequestGetResponseContent(url, RequestMethod.Get, cacheLevel);

            return content;
        }

        protected void ListFoldersInRoom(int vdrId, bool getSubDirs, ref List<IServerFolder> list)
        {
            string url = m_Connection.ServerApiUrl + "/rooms/" + vdrId.ToString() + "/folders";
            string response = "";
            Log.Info("Post: Listing the folders in workspace " + vdrId.ToString());

            // Folders are fetched with a GET that bypasses the cache.
            response = new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            Log.Info("Response: There are " + list.Count + " folders.");

            // The list is replaced only when the reply is not empty; otherwise the caller's list
            // is kept.
            if (!string.IsNullOrEmpty(response))
            {
                var f = ServerFolder.CreateFromJson(response);
                list = f.Children;
            }
        }

        protected void ListEntitiesForVDR(int vdrId, ref List<IPermittedEntity> list)
        {
            string url = m_Connection.ServerApiUrl + "/rooms/" + vdrId.ToString() + "/entities";
            Log.Info("Post: Listing the permitted entities in workspace " + vdrId.ToString());

            string content = new DalmeDexRequest(m_Connection, this.SID, this).HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            var permittedEntities = new ListPermittedEntitiesResponse(content);

            // Unlike the folder listing, the list is always replaced.
            list = permittedEntities.PermittedEntityList.items.Cast<IPermittedEntity>().ToList();
            Log.Info("Response: There are " + list.Count + " entities.");
        }

        private void LogOffAndInvalidateTokens()
        {
            try
            {
                // Logs off with the access tokens from the session manager
                var url = Connection.ServerApiUrl + "/sessions/logout";
                // The null is cast to pick the callback constructor overload, so this request gets
                // no callback object and cannot start a renewal during log-off.
                var wreq = new DalmeDexRequest(m_Connection, SID, (ISessionCallbacks)null);
                wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, APIVersion.APIV2, RequestCacheLevel.BypassCache);

                Log.Debug("Logging off user {0} and invalidating tokens", ActiveEmail);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so LogOff still returns its first result.
                Log.ErrorException("Failed to invalidate tokens", ex);
            }
        }
        
        private RestartStatus RenewSession(string oldSid)
        {
            Log.Info("Attempting to renew session");

            var result = RestartStatus.RestartNotNeeded;

            // TryEnter does not wait: a thread that finds a renewal in progress returns
            // RestartNotNeeded at once and can call WaitForRenewal to block until it finishes.
            if (Monitor.TryEnter(m_RenewLock))
            {
                try
                {
                    // An expiry report with an old ticket after another thread renewed is ignored,
                    // because the StartSession methods replace SID on success.
                    if (SID == oldSid) //if it has been already renewed, we don't need to do anything
                    {
                        LoginResult loginResult = LoginResult.TOO_MANY_FAILED_ATTEMPTS;

                        // OAuth comes first, using the stored refresh token; a remembered password
                        // comes next, and the device ID is the last resort.
                        if (SignInTypeEx.IsOAuth(m_SignInManager.SupportedMethod))
                        {
                            loginResult = StartSessionWithOAuth(this.ActiveEmail, m_SignInManager.RefreshToken);
                        }
                        else if (!string.IsNullOrEmpty(m_Password))
                        {
                            loginResult = StartSessionWithPassword(ActiveEmail, m_Password);
                        }
                        else
                        {
                            loginResult = StartSessionWithDeviceId(ActiveEmail);
                        }

                        // Listeners hear of the new ticket only on a plain OK result; a
                        // switch-account result is returned without raising the event.
                        if (loginResult == LoginResult.OK)
                        {
                            result = RestartStatus.RestartSucceeded;
                            ReportSessionRefreshed();
                        }
                        else if (loginResult == LoginResult.OKSwitchAccount)
                        {
                            result = RestartStatus.RestartSucceededButNeedToSwitchAccount;
                        }
                        else
                        {
                            result = RestartStatus.RestartFailed;
                            // Clearing the ticket makes Connected false, and later expiry reports
                            // with the old ticket no longer match SID.
                            SID = string.Empty;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during sign-in counts as a failed renewal and clears the
                    // ticket in the same way.
                    result = RestartStatus.RestartFailed;
                    SID = string.Empty;
                    Log.ErrorException("Failed to renew session", ex);
                }
                finally
                {
                    // The lock is released in finally so WaitForRenewal callers are not left
                    // blocked after an exception.
                    Monitor.Exit(m_RenewLock);
                }
            }

            return result;
        }

        private bool ReportConnectionEstablished()
        {
            // Returns whether a handler was attached; EstablishedConnectionToTheInternet uses
            // false to undo the flag change.
            if (ConnectionEstablished != null)
            {
                ConnectionEstablished(this);
                return true;
            }

            return false;
        }

        private bool ReportConnectionLost()
        {
            // The return value drives the same undo in LostConnectionToTheInternet.
            if (ConnectionLost != null)
            {
                ConnectionLost(this);
                return true;
            }

            return false;
        }

        private bool ReportSessionEnded()
        {
            bool ret = false;

            // Without a handler, only a warning is logged; the method returns false either way,
            // and SessionIdExpired ignores the value.
            if (SessionExpired != null)
            {
                SessionExpired(this);
            }
            else
            {
                Log.Warn("No session ended event handler");
            }

            return ret;
        }

        private void ReportSessionRefreshed()
        {
            // Raised after a successful renewal only.
            if (SessionSignInInfoChanged != null)
            {
                SessionSignInInfoChanged(this);
            }
        }

        private void HandleRevokeRequestAndReponse(string requestUrl, string json, HashSet<string> result)
        {
            var wreq = new DalmeDexRequest(m_Connection, this.SID, this);
            var response = ListRevokedAndDeletedResponse.CreateFromJson(wreq.HttpWebRequestGetResponseContent(
                requestUrl, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));

            // Null lists in the reply are skipped, and both deleted and revoked IDs are merged
            // into the caller's set.
            if (response != null)
            {
                if(response.deletedDocumentGuids != null)
                {
                    result.UnionWith(response.deletedDocumentGuids);
                }

                if(response.revokedDocumentGuids != null)
                {
                    result.UnionWith(response.revokedDocumentGuids);
                }
            }
        }

        private string LinkTypeToName(LinkType lt)
        {
            // Maps a link type to its key in the link reply; an unknown type gives an empty key.
            switch (lt)
            {
                case LinkType.ADMIN:
                    return "directLink";
                case LinkType.QUICKSHARE:
                    return "quickShareLink";
                case LinkType.TRACKACTIVITY:
                    return "trackActivityLink";
                case LinkType.VERSIONS_AND_ANNOTATIONS:
                    return "versionsAndAnnotationsLink";
                default:
                    return string.Empty;
            }
        }

        internal BrowsingDataJson GetUserBrowsingData()
        {
            // POST with no body; returns the user's stored key/value pairs, or whatever the parser
            // returns for an empty reply.
            var url = this.m_Connection.ServerApiUrl + "/users/browsing/data/list";
            var wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);

            return BrowsingDataJson.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, APIVersion.APIV2, RequestCacheLevel.BypassCache));
        }

        internal void SetUserBrowsingData(string key, string val)
        {
            var url = this.m_Connection.ServerApiUrl + "/users/browsing/data/set";
            var wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);

            // One key and value are sent per call; GetUserRoomList reads them back by the same
            // key.
            var json = new BrowsingDataJson(key, val).ToString();

            wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        /// <summary>
        /// Loads file types from server
        /// </summary>
        private void LoadFileTypes()
        {
            var url = this.m_Connection.ServerApiUrl + "/documents/types/list";
            var wreq = new DalmeDexRequest(this.m_Connection, this.SID, this);
            // The document type list is requested with an empty JSON body.
            var response = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, BaseJsonMessage.EMPTY_JSON, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);

            var serializer = new JavaScriptSerializer();
            var respMap = serializer.Deserialize<DocumentsTypesReponse>(response);
            // The cache is set only after a successful parse, so a failed load leaves it null for
            // the next attempt.
            this.m_DocTypes = respMap.Items;
        }
        #endregion // Private Operations
        #endregion // Methods

        public void Dispose()
        {
            EndSession();
        }
    }
}
