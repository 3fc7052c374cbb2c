using System;
using System.Net;
using System.Management;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using WELSAVO.SrvCalls.Utils;
using LeanManagedUtils;
using LeanManagedUtils.Logging;
using Microsoft.Win32;
using SQLiteDal;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using DalmeDex.Engine.Crypto;
using DalmeDex.Engine.ManagedInterfaces;
using System.Diagnostics;
using System.Windows.Forms;
using WELSAVO.HTTP.Logic;
using DalmeDex.Engine.Email;
using System.Text;
using System.Web;
using System.Linq;
using DalmeDex.Engine.ServerInterop;
using GarriRex;
using GarriRex.Exchange;
using System.Net.Sockets;
using System.Xml;

namespace DalmeDex.Engine.ServerInterop
{
    /// <summary>
    /// Sealed singleton reached through Instance; the sessions dictionary is guarded by
    /// m_sessionLock, and methods that do network or database work on many sessions copy it under
    /// the lock and work on the copy outside it.
    /// </summary>
    public sealed class Sessions : IDisposable
    {
        #region Properties

        /// <summary>
        /// The single shared instance, built eagerly by the static field initializer, so it exists
        /// before Init has set the database file name.
        /// </summary>
        public static Sessions Instance
        {
            get { return sessions; }
        }

        #endregion

        #region Public Methods

        // we currently do not dispose sessions object
        private static Sessions sessions = new Sessions();

        #region outlook specific

        /// <summary>
        /// Raised by ReportLogoff, with null event arguments, once LogoffAllUsers has logged off
        /// and removed every session.
        /// </summary>
        public event EventHandler AllSessionsLoggedOff;

        #endregion

        /// <summary>
        /// Must run before the database is first opened: DatabasePath caches its combined path on
        /// first use, so a file name set after that is not used.
        /// </summary>
        public void Init(string dbFileName)
        {
            DalmeDex.Engine.ServerInterop.Sessions.DB_FILENAME = dbFileName;
            // Static SystemEvents keeps a reference to this instance until Dispose unsubscribes;
            // the handler only logs a resume.
            SystemEvents.PowerModeChanged += OnPowerModeChanged;
            
            // The product version of the program that runs the engine. Under Mono the process's
            // main module is the mono binary, so the entry assembly is read instead.
            string programPath = Environment.OSVersion.Platform == PlatformID.Win32NT || Assembly.GetEntryAssembly() == null
                ? Process.GetCurrentProcess().MainModule.FileName
                : Assembly.GetEntryAssembly().Location;
            // ProductVersion is the version string embedded in the program file's version
            // resource, not the assembly version, and it is what the Version property returns.
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(programPath);
            m_version = versionInfo.ProductVersion;

            // Called last, once the file name and version are set, so sync setup sees a configured
            // instance.
            SyncUtils.Instance.Init();
        }

        /// <summary>
        /// Lets a session report new sign-in info; the handler re-encrypts and stores its refresh
        /// token. EndSession removes this subscription again.
        /// </summary>
        public void RegisterToSessionSignInInfoChangedEvent(ApiSession apiSession)
        {
            apiSession.SessionSignInInfoChanged += apiSession_SessionSignInInfoChanged;
        }
        
        /// <summary>
        /// Creates a session and queries its sign-in type with no email and without subscribing to
        /// any session event.
        /// </summary>
        public SignInType CreateSession(string server, out ApiSession apiSession)
        {            
            return CreateSession(server, string.Empty, out apiSession);
        }

        /// <summary>
        /// Same as the three-argument overload with event subscription turned off, so the session's
        /// expiry, connection and socket events reach no handler here.
        /// </summary>
        public SignInType CreateSession(string server, string email, out ApiSession apiSession)
        {
            return CreateSession(server, email, out apiSession, false);
        }

        /// <summary>
        /// Builds a new ApiSession for the server, applies the proxy settings, asks the server for
        /// its sign-in methods and returns them; the session is handed back through the out
        /// parameter even when it is not added to the dictionary.
        /// </summary>
        public SignInType CreateSession(string server, string email, out ApiSession apiSession, bool sessionExpiredEventRegistration)
        {
            apiSession = new ApiSession(server, null);
            // Proxy settings are applied before the first request, since GetSignInType below
            // already talks to the server.
            SaveProxySettings(apiSession);
            SignInType signInType;
            try
            {
                // GetSignInType also drops any pending OAuth entry for this host when the answer
                // is not plain OAuth.
                signInType = GetSignInType(apiSession, server, email);
            }
            catch (ServerException ex)
            {
                // A socket failure during the sign-in query is counted by the same handler the
                // session events use, so repeated network failures at startup can also trigger the
                // relaunch logic.
                if (ex.WebExInfo.InnerException is SocketException)
                {
                    apiSession_SocketExceptionCaught(apiSession, ex.WebExInfo.InnerException as SocketException);
                }

                // The exception still reaches the caller after being counted.
                throw;
            }

                    
            // When true, expiry, connection and socket events of this session are routed to this
            // class; EndSession removes these four subscriptions.
            if (sessionExpiredEventRegistration)
            {
                apiSession.SessionExpired += apiSession_SessionExpired;
                apiSession.ConnectionLost += apiSession_ConnectionLost;
                apiSession.ConnectionEstablished += apiSession_ConnectionEstablished;
                apiSession.SocketExceptionCaught += apiSession_SocketExceptionCaught;
            }

            return signInType;
        }


        /// <summary>
        /// Builds a session for a password sign-in without querying the sign-in type; only
        /// connection events are subscribed, so its expiry and socket events are not handled here.
        /// </summary>
        public void CreateSessionForService(string server, string email, out ApiSession apiSession)
        {
            apiSession = new ApiSession(server, null);
            SaveProxySettings(apiSession);

            apiSession.ConnectionLost += apiSession_ConnectionLost;
            apiSession.ConnectionEstablished += apiSession_ConnectionEstablished;
        }

        /// <summary>
        /// Returns the server's sign-in type, from a per-server cache when useCache is true; a
        /// false useCache always queries the server and overwrites the cached value.
        /// </summary>
        public SignInType GetServerAuthMethods(string server, bool useCache)
        {
            lock (m_SignTypeCacheLock)
            {
                SignInType signInType;
                // Cache keys are the server strings exactly as passed, with case-sensitive lookup,
                // so "Host" and "host" get separate entries.
                if (useCache && m_ServerSignTypesCache.ContainsKey(server))
                {
                    signInType = m_ServerSignTypesCache[server];
                }
                else
                {
                    // The lock is held during this network query, so concurrent callers for any
                    // server wait for it to finish.
                    ApiSession ses = new ApiSession(server, null);
                    SaveProxySettings(ses);
                    signInType = GetSignInType( ses , server, string.Empty);
                    // A failed query throws before this line, so errors are never cached and the
                    // next call retries.
                    m_ServerSignTypesCache[server] = signInType;
                }

                return signInType;
            }
        }

        public void SaveAuthenticatedUserWithName(string email, string server, string fullName, string refreshToken)
        {
            string lowerEmail = email.ToLower();

            int atIdx = lowerEmail.IndexOf('@');
            // With no '@' the whole lowercased address is stored as the domain as well.
            string domain = (atIdx == -1) ? lowerEmail : lowerEmail.Substring(atIdx + 1);
            
            SaveRegisteredUser(lowerEmail, server, fullName, true, (int)UserType.User);
            SaveRegisteredUser(domain, server, fullName, true, (int)UserType.Domain);

            // The token is stored under the email as passed, not lowercased; GetRefreshToken
            // builds its decryption salt from the email, so it must be read back with the same
            // spelling.
            if (!string.IsNullOrEmpty(refreshToken))
            {
                SetRefreshToken(email, server, refreshToken);
            }
        }

        /// <summary>
        /// Unlike SaveAuthenticatedUserWithName this stores only the user row, no domain row, and
        /// puts externalRepositoryUuid in the name column.
        /// </summary>
        public void SaveAuthenticatedUser(string email, string server, string refreshToken, string externalRepositoryUuid)
        {
            SaveRegisteredUser(email.ToLowerInvariant(), server, externalRepositoryUuid, true, (int)UserType.User);
            if (!string.IsNullOrEmpty(refreshToken))
            {
                SetRefreshToken(email, server, refreshToken);
            }
        }

        public void Add(string server, string email, ApiSession apiSession)
        {
            lock (m_sessionLock)
            {
                string key = BuildKey(server, email);
                if (string.IsNullOrEmpty(key))
                {
                    return;
                }

                // Dictionary.Add throws on an existing key, so callers check ContainsKey first;
                // nothing here replaces an open session.
                m_sessions.Add(key, apiSession);
                Logger.Log.Debug("Added server and user to API Sessions dictionary. server=[" + server + "] email=[" + email + "]");
            }
        }
        /// <summary>
        /// Marks an OAuth sign-in as in progress for the session's host; a second sign-in for the
        /// same host while one is pending is kept out by AttemptStartSessionWithOAuth. These
        /// pending-session methods take no lock.
        /// </summary>
        public void AddPendingOAuthSession(ApiSession apiSession)
        {
            string server = apiSession.Connection.ServerHostName;
            if (!m_PendingOAuthSessions.ContainsKey(server))
            {
                m_PendingOAuthSessions.Add(server, apiSession);
            }
        }
        /// <summary>
        /// Clears the pending mark for the session's host, whichever session set it.
        /// </summary>
        public void RemovePendingOAuthSession(ApiSession apiSession)
        {
            string server = apiSession.Connection.ServerHostName;
            if (m_PendingOAuthSessions.ContainsKey(server))
            {
                m_PendingOAuthSessions.Remove(server);
            }
        }
       
        /// <summary>
        /// Returns the session whose OAuth sign-in is still running for the host, or null when none
        /// is pending.
        /// </summary>
        public ApiSession GetPendingOAuthSession(string server)
        {
            ApiSession ses = null;
            if (!m_PendingOAuthSessions.TryGetValue(server, out ses))
            {
                return null;
            }
            return ses;
        }

        /// <summary>
        /// Unsubscribes every handler this class can attach before ending the session, so a late
        /// event from it no longer reaches this instance.
        /// </summary>
        public void EndSession(ApiSession apiSession)
        {
            apiSession.SessionExpired -= apiSession_SessionExpired;
            apiSession.ConnectionLost -= apiSession_ConnectionLost;
            apiSession.ConnectionEstablished -= apiSession_ConnectionEstablished;
            apiSession.SocketExceptionCaught-=apiSession_SocketExceptionCaught;
            apiSession.SessionSignInInfoChanged -= apiSession_SessionSignInInfoChanged;
            apiSession.EndSession();
        }

        /// <summary>
        /// Ends and removes the session for the key, returning true only when one was found; the
        /// debug line is logged either way.
        /// </summary>
        public bool Remove(string server, string email)
        {
            bool ret = false;
            lock (m_sessionLock)
            {
                string key = BuildKey(server, email);
                ApiSession apiSession = null;
                if (m_sessions.TryGetValue(key, out apiSession))
                {
                    this.EndSession(apiSession);
                    m_sessions.Remove(key);
                    ret = true;
                }
                Logger.Log.Debug("Removed server and user from API Sessions dictionary. server=[" + server + "] email=[" + email + "]");
            }

            return ret;
        }
        /// <summary>
        /// Re-applies the current proxy properties to every open session; the list is copied under
        /// the lock so the per-session work runs without holding it.
        /// </summary>
        public void SaveProxySettings()
        {
            Logger.Log.Info("Saving proxy settings for all sessions.");
            List<ApiSession> apiSessions;
            lock (m_sessionLock)
            {
                apiSessions = m_sessions.Values.ToList();
            }

            foreach (ApiSession apiSession in apiSessions)
            {
                SaveProxySettings(apiSession);
            }
        }
        /// <summary>
        /// True when a session is registered for the server and email; the server may be given with
        /// or without its scheme, as BuildKey reduces both to one form.
        /// </summary>
        public bool ContainsKey(string server, string email)
        {
            lock (m_sessionLock)
            {
                string key = BuildKey(server, email);
                if (string.IsNullOrEmpty(key))
                {
                    return false;
                }
                return m_sessions.ContainsKey(key);
            }
        }

        /// <summary>
        /// The sync server is the email server, so this looks the user up there; null when no
        /// session is open.
        /// </summary>
        public ApiSession GetActiveSyncSession(string email)
        {
            ApiSession apiSession;
            GetSession(email, SyncServer, out apiSession);
            return apiSession;
        }

        public uint CountOpenSessions(string server)
        {
            uint count = 0;
            List<string> keysCopy;
            lock (m_sessionLock)
            {
                keysCopy = m_sessions.Keys.ToList();
            }
            foreach (string key in keysCopy)
            {
                // Keys name the server as BuildKey does (without an http:// scheme).
                if (string.Equals(GetServerFromKey(key), GetServerFromKey(BuildKey(server, string.Empty)), StringComparison.InvariantCultureIgnoreCase))
                {
                    count += 1;
                }
            }

            return count;
        }

        public int CountAllOpenSessions()
        {
            lock (m_sessionLock)
            {
                return m_sessions.Count;
            }
        }

        /// <summary>
        /// Unlike CountOpenSessions, the server argument is compared as given with the server part
        /// of each lowercased key, by exact string equality.
        /// </summary>
        public List<ApiSession> GetOpenSessionsByServer(string server)
        {
            List<ApiSession> result = new List<ApiSession>();
            lock (m_sessionLock)
            {
                result = m_sessions.Where(pair => GetServerFromKey(pair.Key) == server).Select(pair => pair.Value).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns the name and address of the first open session on the server that has a
        /// registration row; null when there is none.
        /// </summary>
        public EmailEntry GetArbitraryOpenSessionEmailEntry(string server)
        {
            List<string> keysCopy;
            lock (m_sessionLock)
            {
                keysCopy = m_sessions.Keys.ToList();
            }
            foreach (string key in keysCopy)
            {
                if (GetServerFromKey(key) == GetServerFromKey(BuildKey(server, string.Empty)))
                {
                    string sEmail = GetEmailFromKey(key);

                    try
                    {
                        using (DAL dal = new DAL(DatabasePath))
                        {
                            DataRow drEmail = dal.Registrations.GetRegisteredUserInfo(sEmail, server);
                            if (drEmail != null)
                            {
                                string name = drEmail["name"] as string;
                                return new EmailEntry { Address = sEmail, Name = name };

                            }
                        }
                        // Only the first matching key is tried; if it has no registration row, or
                        // the lookup fails, no further session is tried and null is returned.
                        break;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Inside GetArbitraryOpenSessionEmailEntry. Failed GetRegisteredUserInfo. email= " + sEmail + ". server=" + server + ".", ex);
                        break;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns InvalidCredentials only for an empty server or email; otherwise Success, with
        /// session set to null when no session is registered, so callers must check the session
        /// itself.
        /// </summary>
        public LoginResult GetSession(string email, string server, out ApiSession session)
        {
            lock (m_sessionLock)
            {
                session = null;

                if (string.IsNullOrEmpty(server) ||
                    string.IsNullOrEmpty(email))
                {
                    return LoginResult.InvalidCredentials;
                }

                string key = BuildKey(server, email);
                if (string.IsNullOrEmpty(key))
                {
                    return LoginResult.InvalidCredentials;
                }

                // A missing key leaves session null without changing the result.
                m_sessions.TryGetValue(key, out session);

                return LoginResult.Success;
            }
        }

        /// <summary>
        /// Runs the OAuth sign-in while the session is marked pending, so a parallel
        /// AttemptStartSessionWithOAuth for the same host returns OAuthRequestPending instead of
        /// starting a second browser flow.
        /// </summary>
        public LoginResult StartSessionWithOAuth(ApiSession apiSession, string email, string refreshToken, bool showUiIfRefreshFails)
        {
            AddPendingOAuthSession(apiSession);
            LoginResult loginResult = LoginResult.InvalidCredentials;
            try
            {
                loginResult = apiSession.StartSessionWithOAuth(email, string.IsNullOrEmpty(refreshToken) ? null : refreshToken, showUiIfRefreshFails);
                //TimeTampering
                TimeTamperingUtils.Instance.TimeTamperingDetected = false;
                DateTime onlineTime;
                if (TimeTamperingUtils.Instance.DetectOnlineTimeTampering(apiSession, null /*registeredEmail*/, null /*serverHost*/, out onlineTime, true))
                {
                    // A detected clock mismatch turns even a successful sign-in into
                    // InvalidCredentials.
                    loginResult = LoginResult.InvalidCredentials;
                }
            }
            finally
            {
                // The pending mark is cleared even when the sign-in throws, so a failed attempt
                // does not block later ones.
                RemovePendingOAuthSession(apiSession);
            }
            return loginResult;
        }

        /// <summary>
        /// Returns the active sync user's session on the sync server, or null when no sync user is
        /// set or that user has no open session.
        /// </summary>
        public ApiSession GetSyncUserSession()
        {
            string email = SyncUtils.Instance.GetActiveSyncUserEmail();
            if (string.IsNullOrEmpty(email))
            {
                return null;
            }

            ApiSession apiSession = this.GetActiveSyncSession(email);
            
            return apiSession;
        }

        /// <summary>
        /// Copies the shared proxy properties into one session's connection; null strings are
        /// passed as empty strings.
        /// </summary>
        public void SaveProxySettings(ApiSession apiSession)
        {
            apiSession.Connection.SaveProxySettings(ProxyType, ProxyAddress ?? string.Empty, ProxyUsername ?? string.Empty, ProxyPassword ?? string.Empty, ProxyPort, UseProxyCredentials);
            // The password is logged only as "****", or empty when none is set.
            Logger.Log.Debug("Saved proxy settings to WELSAVO.SrvCalls config file. UseProxy=[{0}] ProxyUsername=[{1}] ProxyPassword=[{2}] ProxyPort=[{3}] UseProxyCredentials=[{4}]", ProxyType.ToString(), ProxyUsername, string.IsNullOrEmpty(ProxyPassword) ? string.Empty : "****", ProxyPort, UseProxyCredentials.ToString());
        }

        /// <summary>
        /// Returns a snapshot; later changes to the registry do not affect the returned list.
        /// </summary>
        public List<ApiSession> GetAllOpenSessions()
        {
            lock (m_sessionLock)
            {
                return m_sessions.Values.ToList();
            }
        }

        /// <summary>
        /// Uses a throw-away session for the server, with proxy settings applied, to restore its
        /// authentication cookie for the given device ID.
        /// </summary>
        public void RestoreCookie(string deviceIdStr, string server)
        {
            WELSAVO.SrvCalls.Logic.ApiSession adHocSession = new WELSAVO.SrvCalls.Logic.ApiSession(server, null);
            SaveProxySettings(adHocSession);
            adHocSession.SignInManager.RestoreCookie(deviceIdStr, true);
        }

        /// <summary>
        /// Builds the registration entries for a user and its domain without touching the database;
        /// null when the email is empty.
        /// </summary>
        public static KeyValuePair<RegListEmailsData, RegListEmailsData>? GetRegListEmailsData(string email, string name, string server)
        {
            if (string.IsNullOrEmpty(email))
            {
                return null;
            }

            email = email.ToLower();
            string domain = null;
            int atIdx = email.IndexOf('@');
            domain = email.Substring(atIdx + 1);

            // The user entry is stored unverified, with the address as given in name; the domain
            // entry uses the domain as both address and name.
            RegListEmailsData userData = new RegListEmailsData(UserType.User, email, name, server, false, true);
            RegListEmailsData domainData = new RegListEmailsData(UserType.Domain, domain, domain, server, false, false);

            return new KeyValuePair<RegListEmailsData, RegListEmailsData>(userData, domainData);
        }

        /// <summary>
        /// Inserts the entry when the address is not registered for the server, else updates it.
        /// </summary>
        public static void CreateOrUpdateUserRegistrationDB(string server, RegListEmailsData regEmailData)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                if (!dal.Registrations.IsEmailRegistered(regEmailData.Email, server))
                {

                    dal.Registrations.InsertRegisteredUser(regEmailData.Email, server, regEmailData.Name, regEmailData.Verified, (int)regEmailData.Type);
                }
                else
                {
                    dal.Registrations.UpdateRegisteredUser(regEmailData.Email, server, regEmailData.Name, regEmailData.Verified, (int)regEmailData.Type);
                }
            }
        }

        /// <summary>
        /// Registers a user and its domain for the server if not yet registered, then runs the
        /// unverified-address check; the email must not be empty, since the registration data is
        /// read through .Value.
        /// </summary>
        public static void RegisterUserAndVerify(string server, string email)
        {
            // The flag is visible to other code for the duration of the call and is cleared in the
            // finally block even if a step throws.
            Instance.IsRegisteringUserForSubdomain = true;
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    // The third argument is passed only here; when the address already counts as
                    // registered, nothing is inserted.
                    if (!dal.Registrations.IsEmailRegistered(email, server, true))
                    {
                        KeyValuePair<RegListEmailsData, RegListEmailsData>? regData = GetRegListEmailsData(email, string.Empty, server);
                        RegListEmailsData userData = regData.Value.Key;
                        RegListEmailsData domainData = regData.Value.Value;
                        dal.Registrations.InsertRegisteredUser(userData.Email, server, userData.Name, userData.Verified, (int)userData.Type);
                        dal.Registrations.InsertRegisteredUser(domainData.Email, server, domainData.Name, domainData.Verified, (int)domainData.Type);
                    }
                }
//TimeTampering
                long ticks = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                string verificationResult;
                // ticks holds whole seconds since the Unix epoch in UTC, not DateTime ticks, and
                // is handed to the unverified-address check.
                UnverifiedUsersHandler.Instance.CheckUnverifiedAddress(email, server, ticks, out verificationResult);
            }
            finally
            {
                // Cleared on every path, including exceptions from the database or the check.
                Instance.IsRegisteringUserForSubdomain = false;
            }
        }

        /// <summary>
        /// Copies a device ID found in the server's cookie into the servers table and, once the
        /// server has a client ID there, restores cookies for every stored server; returns true
        /// when either step ran.
        /// </summary>
        public bool SyncCookiesWithDB(DAL dal, string server = "")
        {
            bool doUpdateAllUsers = false;
          
            var cidChain = server;

            if (string.IsNullOrEmpty(cidChain))
            {
                cidChain = EmailServer;
            }

            // GetStoredDeviceId reads the ID from the cookie through a fresh, not signed-in
            // session; null or empty means there is nothing to copy.
            string deviceId = GetStoredDeviceId(cidChain);

            if (!string.IsNullOrEmpty(deviceId))
            {
                doUpdateAllUsers = true; 
                // Whatever InsertServer does with an existing row, the cookie's ID is written for
                // this server.
                dal.Servers.InsertServer(cidChain, deviceId);
            }

            // Checked after the insert, so a freshly copied ID also triggers the restore for all
            // servers.
            if (!string.IsNullOrEmpty(dal.Servers.GetClientId(cidChain)))
            {
                doUpdateAllUsers = true;
                DataTable dtAllServers = dal.Servers.GetAllServers();
                foreach (DataRow dr in dtAllServers.Rows)
                {
                    string serverUrl = (string)dr["url"];
                    string clientId = (string)dr["client_id"];
                    // Each stored row's client ID is written back into that server's cookie.
                    RestoreCookie(clientId, serverUrl);
                }
        
            }

            return doUpdateAllUsers;
        }

        /// <summary>
        /// Makes sure the session has a device ID: it keeps one it already has, else takes the
        /// client ID stored for its server, else creates a GUID, stores it and restores the cookie
        /// with it.
        /// </summary>
        public void ManageDeviceId(WELSAVO.SrvCalls.Logic.ApiSession apiSession)
        {   
            try
            {
                // A failure to read the current ID is logged and handled as if there were none.
                if (!string.IsNullOrEmpty(apiSession.UserPlan.DeviceID))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // Falls through to the database lookup below.
                Logger.Log.WarnException("Failed to get device id", ex);
            }

            using (DAL dal = new DAL(DatabasePath))
            {
                // The database keys servers in the StoredServer form, so a session on a non-https
                // address looks up its full URL.
                string server = StoredServer(apiSession.Connection);
                var deviceId = dal.Servers.GetClientId(server);
                if (!string.IsNullOrEmpty(deviceId))
                {
                    apiSession.UserPlan.DeviceID = deviceId;
                    return;
                }

                // Only reached when neither the session nor the database has an ID; the new GUID
                // is stored before the cookie is written.
                deviceId = GetNewGUID();
                dal.Servers.InsertServer(server, deviceId);

                try
                {
                    // The session's own DeviceID is not set here; the cookie restore is what
                    // carries the new ID.
                    apiSession.SignInManager.RestoreCookie(deviceId, true);
                }
                catch (NoFlashInstalledException)
                {
                    // These two cookie failures end the method silently; the database row for the
                    // new ID stays.
                    return;
                }
                catch (NoCookieDirException)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Stops uploads, downloads, the launcher and the error manager, clears all sync tables and
        /// the sync root, then closes the sync server; managers that are null are skipped.
        /// </summary>
        public void ShutDownSync(DAL dal)
        {
            // Shut down download manager
            Logger.Log.Debug("Shutting down sync");

            if (DownloadManager != null)
            {
                DownloadManager.DeleteShortcuts();
            }
            else
            {
                Logger.Log.Error("DownloadManager is null");
            }

            if (UploadManager != null)
            {
                UploadManager.StopAllUploads();
            }
            if (DownloadManager != null)
            {
                DownloadManager.StopDownloading();
            }

            if (DownloadLauncher != null)
            {
                DownloadLauncher.Reset();
            }


            if (SyncErrorManager != null)
            {
                SyncErrorManager.Reset();
            }
            else
            {
                Logger.Log.Error("SyncErrorManager is null");
            }

            // Reset after the transfer managers stop and before the sync tables are cleared.
            ExchangeUploadManager.Instance.InitState();

            // Clears all synced documents, directories, rooms and the rooms' initial state for
            // every user, not only the one signing out.
            dal.SyncDocs.DeleteAll();
            dal.SyncDirs.DeleteAll();
            dal.Rooms.DeleteAll();
            dal.RoomsInitialState.Clear();

            // The sync root is removed after its database records are gone.
            SyncUtils.Instance.RemoveSyncRoot();

            if (TheSyncServer != null)
            {
                // Closed last, after local sync state has been cleared.
                TheSyncServer.CloseServer();
            }
        }

        /// <summary>
        /// Opens a WinForms browser on the server's sign-out page and shows it; WebBrowser needs an
        /// STA thread, so this must be called from one.
        /// </summary>
        public void LogOffWDDRM(string serverHostName, WebBrowserNavigatedEventHandler deleg)
        {
            WebBrowser browser = new WebBrowser();
            browser.Url = new Uri(string.Format("{0}/_wmcs/licensingexternal/license.asmx?signout=true", ServerBaseUrl(serverHostName)));
            if (deleg != null)
            {
                browser.Navigated += deleg; 
            }
            browser.ScriptErrorsSuppressed = true;
            // No handler is attached unless deleg is given, so callers cannot tell when navigation
            // finished otherwise.
            browser.Show();
        }

        // informs the HTTP server that user is logging off and can no longer engage
        // in the session within the 30 seconds time out and also decreases the current user count on the server.
        public bool LogoffSingleUser(string email, string server, bool isSyncUser)
        {
            // Returns false only for an empty email or server or when a database step throws
            // DalException; a missing session still clears the user's local data.
            ApiSession apiSession;
            var loginResult = GetSession(email, server, out apiSession);

            // GetSession fails only on empty arguments, not on a missing session.
            if (LoginResult.Success != loginResult)
            {
                return false;
            }

            if (apiSession != null)
            {
                // Server logoff comes before the local cleanup.
                apiSession.LogOff();
            }
            else
            {
                Logger.Log.Warn("No session received for email {0} on server {1}", email, server);
            }
            bool res = true;
            try
            {
                using (DAL dal = new DAL(DatabasePath))
                {
                    // Only the sync user's logoff wipes the sync state, through ShutDownSync.
                    if (isSyncUser)
                    {
                        ShutDownSync(dal);
                    }
                    // Deletes the user's registration before checking whether anyone on the server
                    // is still verified.
                    dal.Registrations.DeleteRegisteredMail(email, server);

                    // WD-8179: need to delete licenses before checking there are no users left verified
                    dal.Licenses.DeleteUserLicenses(email, server);
                    // The licenses are deleted both in the database and in the license cache.
                    DalmeDex.RMS.LicenseCache.CacheManager.Instance.DeleteUserLicenses(email, server, isSyncUser);


                    // The sign-out page is opened only when this was the last verified user on the
                    // server.
                    if (!dal.Registrations.IsAnyoneVerifiedOnServer(server))
                    {
                        // WD-8179:  have to logoff forr all servers now that there's no need for wddrm licensing
                        LogOffWDDRM(server, null);
                    }
                }
            }
            catch (DalException dalex)
            {
                Logger.Log.ErrorException("Failed to sign out single user", dalex);
                res = false;
            }

            // Runs even when the database cleanup failed, so the session is always dropped from
            // the registry here.
            Remove(server, email);
         

            return res;
        }

        /// <summary>
        /// Logs off every open session, wipes sync state, verified registrations and licenses,
        /// removes the sessions and raises AllSessionsLoggedOff; false only when a database step
        /// throws DalException.
        /// </summary>
        public bool LogoffAllUsers()
        {
            bool res = true;
            List<ApiSession> openSessions;
            lock (m_sessionLock)
            {
                // Works on a copy, since Remove below changes the dictionary.
                openSessions = m_sessions.Values.ToList();
            }
            foreach (ApiSession apiSession in openSessions)
            {
                string server = apiSession.Connection.ServerHostName;
                string email = apiSession.ActiveEmail;

                // Each session's logoff result is only logged; a failed logoff does not stop the
                // loop or change the return value.
                var loginResult = apiSession.LogOff();
                
                // Opened once per session, so a server with two users gets two sign-out browsers.
                LogOffWDDRM(server, null);

                Logger.Log.Info(string.Format("Attempted logoff for {0} on server {1} success = {2}", email, server, loginResult));
            }

            try
            {
                using (DAL dal = new DAL(DatabasePath))
                {
                    // All local state is cleared before the sessions are removed from the
                    // registry.
                    ShutDownSync(dal);
                    dal.Registrations.ClearAllVerifiedRegisteredUsers();
                    dal.Licenses.DeleteUserLicenses();
                    DalmeDex.RMS.LicenseCache.CacheManager.Instance.DeleteUserLicenses();
                }
            }
            catch (DalException)
            {
                res = false;
            }

            // Keys are rebuilt from each session's host name and active email, which is how
            // BuildKey reduces a server given with its scheme.
            foreach (ApiSession apiSession in openSessions)
            {
                Remove(apiSession.Connection.ServerHostName, apiSession.ActiveEmail);
            }

            // Raised after every removal, even when the database step failed.
            ReportLogoff();

            return res;
        }

        /// <summary>
        /// Matches sessions by their connection's host name, case-insensitively, rather than by the
        /// dictionary key.
        /// </summary>
        public List<ApiSession> GetSessionsByServer(string server)
        {
            List<ApiSession> results = new List<ApiSession>();
            List<ApiSession> ApiSessionsCopy;
            lock (m_sessionLock)
            {
                ApiSessionsCopy = m_sessions.Values.ToList();
            }

            foreach (WELSAVO.SrvCalls.Logic.ApiSession apiSession in ApiSessionsCopy)
            {
                if (String.Equals(apiSession.Connection.ServerHostName, server, StringComparison.InvariantCultureIgnoreCase))
                {
                    results.Add(apiSession);
                }
            }

            return results;
        }

        // Wrapper on Test Connection Settings
        public ConnectionError TestConnectionSettings()
        {
            return TestConnectionSettings(EmailServer);
        }

        /// <summary>
        /// Tests the connection to the given server, or the email server when null; BadArgId covers
        /// both a missing server and any exception.
        /// </summary>
        public ConnectionError TestConnectionSettings(string server)
        {
            if (server == null)
            {
                server = EmailServer;
            }

            if (server == null)
            {
                return ConnectionError.BadArgId;
            }

            try
            {
                // A throw-away session is used so the test runs with the current proxy settings.
                ApiSession tempApiSession = new ApiSession(server, null);

                SaveProxySettings(tempApiSession);
                return tempApiSession.Connection.TestConnectionSettings();
            }
            catch (Exception exp)
            {
                Logger.Log.ErrorException("Failed to test connection settings, Caught exception: ", exp);
                // Failures are not thrown; callers only see the error code.
                return ConnectionError.BadArgId;
            }
        }

        /// <summary>
        /// Starts an OAuth session for the email on the server, or the email server when null, and
        /// on success registers the user, stores tokens and plans and signs in to WDRM; every
        /// exception becomes InvalidCredentials.
        /// </summary>
        public LoginResult AttemptStartSessionWithOAuth(string email, string server, bool attemptWithoutRefreshToken, string deviceId = null)
        {
            LoginResult loginResult = LoginResult.InvalidCredentials;

            if (email == null)
            {
                email = string.Empty;
            }

            if (server == null)
            {
                server = EmailServer;
            }

            Logger.Log.Debug("server=[" + server + "], email=[" + email + "]");
            
            // With an empty email this check is skipped, since the actual address is only known
            // after the OAuth sign-in.
            if (!string.IsNullOrEmpty(email) && this.ContainsKey(server, email))
            {
                Logger.Log.Debug("Session Already Started.");
                return LoginResult.SessionAlreadyActive;
            }

            // One OAuth sign-in per host at a time; a second request brings the open browser
            // forward and returns.
            ApiSession adHocSession = GetPendingOAuthSession(server);
            
            if (adHocSession != null)
            {
                Logger.Log.Debug("OAuth session pending");
                adHocSession.SignInManager.BringOAuthBrowserToFront();
                return LoginResult.OAuthRequestPending;
            }

            try
            {
                // The session subscribes its expiry, connection and socket events here, before it
                // is known whether the sign-in succeeds.
                SignInType signInType = this.CreateSession(server, email, out adHocSession, true);

                // Any non-OAuth type returns Failed, which StartOAuthSessions uses as its cue to
                // try a device-ID sign-in instead.
                if (!signInType.IsOAuth())
                {  
                    // This is an error since this function is designated only for OAuth sessions
                    return LoginResult.Failed;
                }

                string refreshToken = GetRefreshToken(email, server);
                // Without a stored token the caller must allow an interactive sign-in, else
                // NoRefreshToken is returned before any browser opens.
                if (string.IsNullOrEmpty(refreshToken) && !attemptWithoutRefreshToken)
                {
                    return LoginResult.NoRefreshToken;
                }
                
                // A null deviceId leaves the ID empty, so ManageDeviceId below fills it from the
                // database or a new GUID.
                adHocSession.UserPlan.DeviceID = deviceId;
                adHocSession.UserPlan.AllowFlashCookies = adHocSession.SignInManager.ServerVersion < new System.Version(LAST_VERSION_WITH_COOCKES_AUTH);

                this.ManageDeviceId(adHocSession);

                // attemptWithoutRefreshToken also decides whether a failed token refresh may show
                // the sign-in UI.
                loginResult = StartSessionWithOAuth(adHocSession, email, refreshToken, attemptWithoutRefreshToken);

                Logger.Log.Debug("Login Result =[" + loginResult.ToString() + "]");

                if (loginResult == LoginResult.Success)
                {
                    // The signed-in address comes from the server and may differ from the email
                    // that was passed in, so it is used for everything below.
                    string actualEmail = adHocSession.ActiveEmail;
                    string newRefreshToken = adHocSession.SignInManager.RefreshToken;
                    string name = adHocSession.SignInManager.GetUserFullName();

                    // Stores the user, its domain and the new refresh token before the session is
                    // made visible in the registry.
                    this.SaveAuthenticatedUserWithName(actualEmail, server, name, newRefreshToken);
                    RegisterToSessionSignInInfoChangedEvent(adHocSession);
                    
                    // Registered after the sign-in-info subscription, so a token refresh on a
                    // registered session is always persisted.
                    this.Add(server, actualEmail, adHocSession);

                    try
                    {
                        using (DAL dal = new DAL(DatabasePath))
                        {
                            // A failure here is logged and the sign-in still counts as successful.
                            SaveUserPlans(actualEmail, server, dal, adHocSession);
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.Log.ErrorException("Failed to save user plans for user: " + actualEmail, exception);
                    }

                    // The success message is shown only when no refresh token was stored, that is,
                    // after an interactive sign-in.
                    if (string.IsNullOrEmpty(refreshToken))
                    {
                        Instance.SystemTrayIconForm.ShowOAuthSuccessMessage(actualEmail);
                    }

                    // The supported method is sent as its numeric enum value, e.g. "3"; the WDRM
                    // step that follows may wait up to 60 seconds for its browser thread.
                    string authMethod = ((int)adHocSession.SignInManager.SupportedMethod).ToString("D");
                    //WD-5670
                    AuthenticateWDRM(adHocSession.Connection.ServerHostName, adHocSession.SID, newRefreshToken, adHocSession.SignInManager.LogoffUri, authMethod);
                    
                    //WD-16833
                    if (Environment.OSVersion.Version >= new Version(6, 2, 9200, 0))
                        Instance.SystemTrayIconForm.ShowWispExplanation();
                }

                // Success is returned even if saving plans or the WDRM step failed.
                return loginResult;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Caught Exception", ex);
                // This includes ServerException from the sign-in type query, after CreateSession
                // has counted any socket error.
                return LoginResult.InvalidCredentials;
            }
        }

        /// <summary>
        /// Uses the first open session's name and address on the email server, falling back to the
        /// system's default mail account.
        /// </summary>
        public EmailEntry GetUserNameAndEmail()
        {
            EmailEntry eEntry;

            String server = Instance.EmailServer;
            if (Instance.CountOpenSessions(server) > 0)
            {
                eEntry = Instance.GetArbitraryOpenSessionEmailEntry(server);
                if (eEntry != null && !eEntry.Equals(null))
                {
                    return eEntry;
                }
            }

            eEntry = EmailUtils.GetDefaultEmailAccount();

            return eEntry;

        }

        /// <summary>
        /// Sets the installed flag in the authentication cookie of every stored server; the first
        /// failure stops the loop and is only logged.
        /// </summary>
        public void SetInstallationCookies(bool isInstalled)
        {
            Logger.Log.Info("About to set installation state on all cookies as " + isInstalled.ToString());
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    DataTable dtAllServers = dal.Servers.GetAllServers();

                    foreach (DataRow drServer in dtAllServers.Rows)
                    {
                        var serv = drServer["url"] as string;
                        AuthenticationCookie authCookie = new AuthenticationCookie(serv);

                        authCookie.InitCookie();
                        authCookie.SetEngineInstalledState(isInstalled);
                    }
                }

                Logger.Log.Info("Done setting cookie values to " + isInstalled.ToString());
            }
            catch (Exception exp)
            {
                Logger.Log.ErrorException("Failed to set cookies", exp);
            }
        }

        public void OpenMyDocuments()
        {
            string server;
            string url;
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                server = dal.Settings.GetStringSysParam("EmailServer");
                if (string.IsNullOrEmpty(server))
                {
                    server = dal.Settings.GetStringSysParam("PrimaryServer");
                }
                url = dal.Settings.GetStringSysParam("TrackingPageURL");
            }
            string start = ServerBaseUrl(server) + url;

            Process.Start(start);
        }

        /// <summary>
        /// Returns the server's last known connection state; only the first query for a server runs
        /// a live test, afterwards the connection events keep the value current.
        /// </summary>
        public bool IsServerConnected(string server)
        {
            bool isConnected = false;
            lock (m_ServerConnections)
            {
                if (m_ServerConnections.ContainsKey(server))
                {
                    isConnected = m_ServerConnections[server];
                }
                else
                {
                    isConnected = this.TestConnectionSettings(server) == ConnectionError.Success;
                    m_ServerConnections[server] = isConnected;
                }

            }

            return isConnected;
        }
        /// <summary>
        /// Reconciles each stored server's verified users with the local registrations and
        /// sessions; throwExceptions makes errors on the email server propagate, while errors on
        /// other servers only skip that server.
        /// </summary>
        public void UpdateAllUsers(bool forceFullUpdate, bool updateSyncStatus, DAL dal, bool throwExceptions)
        {
            // A flag left set by an earlier sign-in stops the whole run.
            if (TimeTamperingUtils.Instance.TimeTamperingDetected)
            {
                Logger.Log.Error("Exiting function UpdateAllUsers due to Time Tampering");
                return;
            }
            // Without an email server there is no sync server either, so nothing is reconciled.
            if (string.IsNullOrEmpty(this.EmailServer))
            {
                Logger.Log.Warn("No EmailServer defined yet");
                return;
            }

            // try to restore client id from flash cookie (this part of the code was added for upgrade scenario because we used to restore it in startup)
            if (string.IsNullOrEmpty(dal.Servers.GetClientId(EmailServer)))
            {
                // The device ID is recovered from the server's cookie when the servers table has
                // no client ID for the email server.
                Logger.Log.Info("ClientID is not created yet or empty. trying to restore it from flash cookie.");
                // This session is never signed in; it is used only to read the device ID its
                // cookie holds.
                ApiSession tmpSes = new ApiSession(EmailServer, null);
                try
                {
                    // The cached sign-in type query serves as a reachability check: if it fails,
                    // the run ends here or the exception is rethrown.
                    this.GetServerAuthMethods(this.EmailServer, true);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to get server auth method", ex);
                    if (throwExceptions)
                    {
                        throw;
                    }
                    return;
                }
                string receivedClientId = null;
                try
                {
                    // Read errors are ignored and handled like an empty ID.
                    receivedClientId = tmpSes.UserPlan.DeviceID;
                }
                catch (Exception)
                {
                }

                if (!string.IsNullOrEmpty(receivedClientId))
                {
                    // Storing the ID lets the loop below include the email server.
                    dal.Servers.InsertServer(EmailServer, receivedClientId);
                }
                else
                {
                    Logger.Log.Info("ClientID for email server is not created yet or empty, after restore attempt from cookie (possibly no cookie).");
                }
            }

            // The sync server equals the email server, so exceptions are rethrown only for that
            // one.
            var syncEmailServer = this.SyncServer;
            DataTable servers = dal.Servers.GetAllServers();
            // Reset before the loop; the sign-in helpers set it again when they detect a clock
            // mismatch.
            TimeTamperingUtils.Instance.TimeTamperingDetected = false;
            for (int i = 0; i < servers.Rows.Count; i++)
            {
                // A detection during one server's sign-ins stops all remaining servers.
                if (TimeTamperingUtils.Instance.TimeTamperingDetected)
                    return;
                List<IUserDetails> verifiedEmails = null;

                DataRow drServer = servers.Rows[i];
                string server = drServer["url"] as string;
                // Server URLs are compared case-insensitively to decide which server gets sync
                // handling.
                var isEmailServer = string.Equals(server, syncEmailServer,StringComparison.InvariantCultureIgnoreCase);
                SignInType signInType;
                try
                {
                    signInType = GetServerAuthMethods(server, true);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to get server auth method", ex);

                    // Rethrown only for the email server and only when the caller asked for
                    // exceptions; other servers are skipped.
                    if (throwExceptions && isEmailServer)
                    {
                        throw;
                    }

                    continue;
                }
                // OAuth and SAML servers cannot list verified users without a signed-in session,
                // so they are always reconciled from the local registrations.
                bool isOAuth = signInType.IsOAuth() || signInType == SignInType.SAML; // WD-16873
                // For OAuth and SAML servers an update is always due.
                bool shouldUpdateLocalDatabase = isOAuth;
                if (!isOAuth)
                {
                    ApiSession apiSession;
                    try
                    {
                        // An unsigned session with an empty email is enough to ask the server for
                        // the verified users of this device.
                        CreateSession(server, string.Empty, out apiSession);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to create session", ex);

                        if (throwExceptions && isEmailServer)
                        {
                            throw;
                        }

                        continue;
                    }

                    try
                    {
                        // The server returns the users verified for this device.
                        verifiedEmails = apiSession.SignInManager.GetVerifiedUsers();
                    }
                    catch (ServerException serverEx)
                    {
                        // If the server no longer knows this device, its row and cookie are
                        // dropped and it is treated as having no verified users. This removes its
                        // local registrations below. Any other error skips the server, as above.
                        if (serverEx.ServerCode == DEVICE_NOT_FOUND)
                        {
                            dal.Servers.RemoveServer(server);
                            new AuthenticationCookie(server).DeleteCookie();
                            verifiedEmails = new List<IUserDetails>();
                        }
                        else
                        {
                            if (throwExceptions && isEmailServer)
                            {
                                throw;
                            }

                            continue;
                        }
                    }

                    // Reconcile only when the server's list and the local verified users differ,
                    // unless forceFullUpdate is set.
                    shouldUpdateLocalDatabase = IsLocalDatabaseOutdated(verifiedEmails, server, dal); 
                }
                // forceFullUpdate runs the reconciliation even when the lists match.
                if (shouldUpdateLocalDatabase || forceFullUpdate)
                {
                    Logger.Log.Info("Updating the users data and plans!");
                    string syncEmail = null;
                    string syncEmailToRemove = null; //WD-8429

                    try
                    {
                        // Sync candidates are collected only on the email server and only when the
                        // caller asked for a sync update.
                        bool updateSync = updateSyncStatus && isEmailServer;
                        if (isOAuth)
                        {
                            // Starts sessions for the locally verified users; syncEmail may come
                            // back set to the user to start sync for.
                            StartOAuthSessions(server, updateSync, ref syncEmail, dal);
                            Logger.Log.Info("Sessions started for oauth server");
                        }
                        else
                        {
                            // Deletes local users no longer verified, then registers and starts
                            // the rest; syncEmailToRemove is set when the saved sync user was
                            // among those deleted.
                            SyncUserMailsList(verifiedEmails, server, updateSync, ref syncEmail, ref syncEmailToRemove, dal);
                            Logger.Log.Info("Registration table was updated from the server. " + verifiedEmails.Count + " mail addresses were imported from the web server along with the keys.");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to update users", ex);
                    }
                    // Sync state is only touched for the email server, after its users have been
                    // reconciled.
                    if (isEmailServer)
                    {
                        if (!String.IsNullOrEmpty(syncEmailToRemove))
                        {
                            // Unregisters the sync user when that user lost verification on this
                            // run.
                            TheSyncServer.UnregisterSyncUser(true);
                        }
                        if (updateSyncStatus)
                        {
                            bool canStartSync = false;
                            // A non-empty state means a sync is already set up, and it is
                            // restarted with that state.
                            string syncState = SyncUtils.Instance.GetActiveSyncExists(null);
                            if (!string.IsNullOrEmpty(syncState))
                            {
                                canStartSync = true;
                            }
                            else if (!string.IsNullOrEmpty(syncEmail))
                            {
                                // Otherwise the candidate found during reconciliation becomes the
                                // sync user, and sync starts only if that succeeds.
                                if (!SyncUtils.Instance.SetActiveSyncUserEx(syncEmail, null, null))
                                    Logger.Log.Error("SetActiveSyncUserEx failed!");
                                else
                                {
                                    canStartSync = true;
                                }
                            }

                            if (canStartSync)
                            {
                                // syncState is null when a new sync user was just set.
                                SyncUtils.Instance.StartSync(syncState, EmailServer, true, false, false, null);
                            }
                        }
                        
                    }
                }
                else
                {
                    // The local data matched the server, so no session was started or removed for
                    // this server.
                    Logger.Log.Info("The users data in the local database is updated.");
                }
            }
        }

        /// <summary>
        /// Refreshes the plan of the user's open session from the server and writes it to the
        /// database; false when no session is open.
        /// </summary>
        public bool UpdateUserPlans(string sEmail, string server, DAL dal)
        {
            ApiSession apiSession;
            GetSession(sEmail, server, out apiSession);

            if (apiSession == null)
            {
                return false;
            }


            apiSession.RefreshLoggedUserPlan();

            SaveUserPlans(sEmail, server, dal, apiSession);
            return true;
        }

        /// <summary>
        /// Reads the device ID from the server's cookie through a fresh session, using the email
        /// server when no server is given; null when no server is known, the cookie holds none, or
        /// reading fails.
        /// </summary>
        public string GetStoredDeviceId(string inputServer)
        {
            string deviceId = null;

            string server = null;

            if (!string.IsNullOrEmpty(inputServer))
            {
                server = inputServer;
            }

            if (string.IsNullOrEmpty(server))
            {
                server = EmailServer;
            }

            if (string.IsNullOrEmpty(server))
            {
                return deviceId;
            }

            try
            {
                WELSAVO.SrvCalls.Logic.ApiSession loaclApiSession = new WELSAVO.SrvCalls.Logic.ApiSession(server, null);
                string dId = loaclApiSession.UserPlan.DeviceID;

                if (!string.IsNullOrEmpty(dId))
                {
                    deviceId = dId;
                }

                return deviceId;
            }
            catch(Exception exp)
            {
                Logger.Log.ErrorException("Failed to retrieve device id from cookie", exp);
            }

            return deviceId;
        }

        /// <summary>
        /// scheme://host[:port] of a server as the settings hold it: a server stored with its
        /// scheme (e.g. "http://127.0.0.1:8080") keeps it, a bare host name is reached over https.
        /// </summary>
        internal static string ServerBaseUrl(string server)
        {
            if (server != null && server.Contains(Uri.SchemeDelimiter))
            {
                return server.TrimEnd('/');
            }

            return "https://" + server;
        }

        /// <summary>
        /// A session's server as the settings and the database hold it (the inverse of
        /// ServerBaseUrl): its host name when that is reached over https, else its address.
        /// </summary>
        public static string StoredServer(IConnection connection)
        {
            return ServerBaseUrl(connection.ServerHostName) == connection.ServerUrl ? connection.ServerHostName : connection.ServerUrl;
        }

        /// <summary>
        /// ORs the code into the low bits of 0x80070000. Example: code 5 gives 0x80070005; a code
        /// wider than 16 bits mixes with the upper bits.
        /// </summary>
        public static ulong MakeConfHR(ulong code)
        {
            return 0x80070000 | code;
        }

        /// <summary>
        /// Reports a document action through the user's session when one is open, else, or after a
        /// logged failure, through a direct request; the result tells the caller whether the report
        /// can be dropped.
        /// </summary>
        public bool LogAction(string email, string server, string docId, LogActionType logAction, DateTime actionDate, string cmisDocumentPath = null, string cmisWorkspaceId = null)
        {
            DeviceType application = DeviceType.Desktop;

            try
            {
                ApiSession apiSession = null;
                GetSession(email, server, out apiSession);
                if (apiSession != null)
                {
                    try
                    {
                        // Both CMIS values must be set to use the CMIS form; otherwise a non-empty
                        // docId is reported the plain way.
                        if (!string.IsNullOrEmpty(cmisDocumentPath) && !string.IsNullOrEmpty(cmisWorkspaceId))
                        {
                            apiSession.CmisDocumentLogAction(cmisWorkspaceId, cmisDocumentPath, application, logAction, actionDate);
                            return true;
                        }
                        else if (!string.IsNullOrEmpty(docId))
                        {
                            apiSession.LogAction(application, logAction, docId, actionDate, string.Empty);
                            return true;
                        }
                    }
                    catch (ServerException ex)
                    {
                        // For these codes the document or room is gone, so true is returned and
                        // the queued report can be dropped; code 10608 is treated the same way.
                        if (ex.Code == ServerCodes.DOCUMENT_DOESNT_EXIST  // Document deleted in web
                            || ex.Code == ServerCodes.ROOM_DOESNT_EXIST // Document being downloaded is moved to disabled room
                            || ex.Code == 10608)
                        {
                            Logger.Log.InfoException("Document or room no longer exists. Returning true to remove report entry from DB.", ex);
                            return true;
                        }

                        // Other server errors reach the outer catch, are logged, and the direct
                        // request below is tried.
                        throw;
                    }
                }
            }
            catch (Exception exp)
            {
                // Falls through to the direct request after the failure is logged.
                Logger.Log.ErrorException(string.Format("Failed to log action. email={0}. server={1}. docId={2}. logAction={3}.", email, server, docId, logAction), exp);
            }

            // Handle non-session scenarios.
            return LogActionViaWDRM(server, application, logAction, docId, actionDate, cmisDocumentPath, cmisWorkspaceId);
        }

        /// <summary>
        /// POSTs a tracking report to the server without a session, sending the browser's cookies
        /// for the URL; true only on HTTP 200.
        /// </summary>
        public static bool LogActionViaWDRM(string server, DeviceType application, LogActionType type, string docGuid, DateTime actionDate, string cmisDocumentPath = null, string cmisWorkspaceId = null)
        {
            string requestUri = string.Format("{0}/_wmcs/tracking/{1}/logaction", ServerBaseUrl(server), docGuid);
            string body       = new WELSAVO.HTTP.JSON.LogActionRequest(application.ToString(), type, actionDate, string.Empty).ToString();

            if (!string.IsNullOrEmpty(cmisDocumentPath) && !string.IsNullOrEmpty(cmisWorkspaceId))
            {
                // The CMIS form posts to a fixed v2 URL and leaves the document GUID out of it.
                requestUri = string.Format("{0}/_wmcs/tracking/v2/logaction", ServerBaseUrl(server), docGuid);
                body = new WELSAVO.HTTP.JSON.CmisDocumentLogActionRequest(cmisWorkspaceId, cmisDocumentPath, application.ToString(), type).ToString();
            }

            try
            {
                // The cookie container is null when the platform is not Windows or no cookies were
                // found.
                WELSAVO.HTTP.Logic.DalmeDexRequest result = new WELSAVO.HTTP.Logic.DalmeDexRequest(
                    new WELSAVO.HTTP.Logic.NetworkConnectionManager(server, null)
                )
                {
                    CookieContainer = Sessions.GetUriCookieContainer(new Uri(requestUri))
                };
                      
                // Cache is bypassed so every report reaches the server.
                HttpWebRequest request = result.GetWebRequest(requestUri, RequestMethod.POST,APIVersion.V2, "application/json", 60, System.Net.Cache.RequestCacheLevel.BypassCache);
                // The body is sent at once instead of waiting for a "100 Continue" reply.
                request.ServicePoint.Expect100Continue = false;

                // The JSON body is written as UTF-8 bytes before the response is read.
                if (body != null)
                {
                     byte[] jsonBytes = System.Text.Encoding.UTF8.GetBytes(body);
                     request.GetRequestStream().Write(jsonBytes, 0, jsonBytes.Length);
                     request.GetRequestStream().Close();
                }

                bool isSuccessful = false;
                HttpStatusCode statusCode;
                // HttpWebRequest throws a WebException for error statuses, so those end in the
                // catch below and give false.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    isSuccessful = response.StatusCode == HttpStatusCode.OK;
                    statusCode = response.StatusCode;
                }

                Logger.Log.Info("Tracking event report - {0}{1} - guid:{2} - type:{3} - server:{4}.", isSuccessful ? "success" : "fail", statusCode, docGuid, type, server);

                return isSuccessful;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to report action to WDRM. ", ex);
                // Failures are only logged; the caller keeps the report for a later retry.
                return false;
            }
        }

        /// <summary>
        /// Deletes the document through the user's open session; false when there is no session,
        /// the server reports failure, or an exception is thrown.
        /// </summary>
        public bool DeleteDocument(string email, string server, string docID)
        {
            DeviceType application = DeviceType.Desktop;

            try
            {
                ApiSession apiSession = null;
                GetSession(email, server, out apiSession);
                if (apiSession != null)
                {
                    var deleteResult = apiSession.DeleteDocument(docID, application);

                    if (deleteResult)
                    {
                        return true;
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Log.ErrorException(string.Format("Failed to delete document. email={0}. server={1}. docID={2}.", email, server, docID), exp);
            }

            return false;
        }

        /// <summary>
        /// Writes the default exchange permissions of every open session's plan to the database.
        /// </summary>
        public void UpdateExchangePermissionsFromServer()
        {
            using (DAL dal = new DAL(DatabasePath))
            {
                dal.Registrations.GetRegisteredUsersInfo(SQLiteDal.DAL.Verification.Verified, (int)UserType.User);
                List<KeyValuePair<string, ApiSession>> sessions;
                lock (m_sessionLock)
                {
                    // A copy, so the database writes run without holding the session lock.
                    sessions = m_sessions.ToList();
                }

                // Get the user permissions for each session and store the values in the db
                foreach (KeyValuePair<string, ApiSession> session in sessions)
                {
                    string key = session.Key;
                    // Email and server come from the lowercased key, so the server is stored in
                    // the key's host:port form.
                    string email = GetEmailFromKey(key);
                    string server = GetServerFromKey(key);
                    ApiSession loggedOnApiSession = session.Value;

                    dal.ExchangePermissions.InsertOrUpdateUserPermissions(
                        email,
                        server,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.CanCopy,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.CanEdit,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.CanPrint,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.Spotlight,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.CanDownloadOriginal,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.CanDownloadProtected,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.Watermark,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.ProgrammaticAccess,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.DefaultExpirationDays,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.Curtain,
                        loggedOnApiSession.UserPlan.DefaultExchangePermissions.PdfPrint,
                        (int)loggedOnApiSession.UserPlan.DefaultExchangePermissions.whoCanView,
                        loggedOnApiSession.UserPlan.ExchangeAutoComplete,
						loggedOnApiSession.UserPlan.WSAutoComplete,
                        loggedOnApiSession.UserPlan.SimpleShareEnabled,
                        loggedOnApiSession.UserPlan.SimpleShareDefault
                        );
                }

            }
        }

        /// <summary>
        /// True when any verified user row has SEND_PROTECTED_ENABLED equal to 0; an empty table
        /// gives false.
        /// </summary>
        public bool GetEnterpriseUserExists()
        {
            bool enterprise = false;
            DataTable dtVerifiedUsers;
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                dtVerifiedUsers = dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.Verified, (int)UserType.User);
            }
            foreach (DataRow dr in dtVerifiedUsers.Rows)
            {
                long sendProtectedInt = dr.Field<long>("SEND_PROTECTED_ENABLED");
                if (sendProtectedInt == 0)
                {
                    enterprise = true;
                    break;
                }
            }
            return enterprise;
        }

        #region Install properties

        /// <summary>
        /// The balloon cycle install property in minutes, or -1 when it is missing, not an integer,
        /// or negative.
        /// </summary>
        public int GetBalloonCycleInstallProperty()
        {
            var balloonCycleStr = default(string);
            int balloonCycle = -1;
            if (!this.InstallProperties.TryGetValue("BALLOONCYCLE", out balloonCycleStr)
                || !int.TryParse(balloonCycleStr, out balloonCycle)
                || balloonCycle < 0)
            {
                return -1;
            }

            return balloonCycle;
        }

        /// <summary>
        /// The RMS creation install property as an integer, or -1 when it is missing or not an
        /// integer; a stored "-1" is indistinguishable from no value.
        /// </summary>
        public int GetEnableRMSCreationInstallProperty()
        {
            var enableRMSCreationStr = default(string);
            int enableRMSCreation = -1;
            if (!this.InstallProperties.TryGetValue("ENABLERMSCREATION", out enableRMSCreationStr)
                || !int.TryParse(enableRMSCreationStr, out enableRMSCreation))
            {
                return -1;
            }

            return enableRMSCreation;
        }

        /// <summary>
        /// Copies the three mail-sending install properties into the user settings; an absent or
        /// invalid value leaves the current setting unchanged.
        /// </summary>
        public void ApplyOLSettingsInstallProperty()
        {
            var unused1 = GarriRex.UserSettings.WhenToSendWithDalmeDex;
            var unused2 = GarriRex.UserSettings.AlwaysAskBeforeSending;
            var unused3 = GarriRex.UserSettings.AboveSizeInMB;

            string whenToSendStr, alwaysAskBeforeSendingStr, aboveSizeInMBStr;
            int alwaysAskBeforeSending, aboveSizeInMB;

            if (this.InstallProperties.TryGetValue("WHENTOSEND", out whenToSendStr))
            {
                try
                {
                    // Enum.Parse is case-sensitive and accepts member names or numeric strings; a
                    // bad value is logged and the setting kept.
                    GarriRex.UserSettings.WhenToSendWithDalmeDex = (WhenToSendWithDalmeDex)Enum.Parse(typeof(WhenToSendWithDalmeDex), whenToSendStr);
                }
                catch (Exception exp)
                {
                    Logger.Log.ErrorException(string.Format("Failed to parse or to write to registry WhenToSendWithDalmeDex, using default value. whenToSendStr={0}.", whenToSendStr), exp);
                }
            }
            // Only the value 0 changes anything, turning asking off; any other number leaves the
            // setting as it is.
            if (this.InstallProperties.TryGetValue("ASKBEFORESEND", out alwaysAskBeforeSendingStr)
                && int.TryParse(alwaysAskBeforeSendingStr, out alwaysAskBeforeSending)
                && alwaysAskBeforeSending == 0)
            {
                try
                {
                    GarriRex.UserSettings.AlwaysAskBeforeSending = false;
                }
                catch (Exception exp)
                {
                    Logger.Log.ErrorException(string.Format("Failed to write to registry AlwaysAskBeforeSendingStr, using default value. alwaysAskBeforeSendingStr={0}.", alwaysAskBeforeSendingStr), exp);
                }
            }
            // Accepted range is 0 to 9999 MB inclusive; values outside it are ignored without a
            // log entry.
            if (this.InstallProperties.TryGetValue("ABOVESIZE", out aboveSizeInMBStr)
                && int.TryParse(aboveSizeInMBStr, out aboveSizeInMB)
                && aboveSizeInMB >= 0 && aboveSizeInMB <= 9999)
            {
                try
                {
                    GarriRex.UserSettings.AboveSizeInMB = aboveSizeInMB; 
                }
                catch (Exception exp)
                {
                    Logger.Log.ErrorException(string.Format("Failed to write to registry AboveSizeInMB, using default value. aboveSizeInMBStr={0}.", aboveSizeInMBStr), exp);
                }
            }
        }

        /// <summary>
        /// Reads the sign-in email, name and server from the install properties; each comes back
        /// null when absent, and an invalid email or server is logged.
        /// </summary>
        public void GetSignInSettings(out string email, out string name, out string server)
        {
            // When the key is absent TryGetValue already sets email to null.
            if (this.InstallProperties.TryGetValue("SIGNINEMAIL", out email))
            {
                if (!EmailUtils.IsEmailAddress(email))
                {
                    Logger.Log.Error(string.Format("Invalid SIGNINEMAIL passed '{0}'. Using default value instead.", email ?? string.Empty));
                    email = null;
                }
            }

            // An empty name is turned into null so callers only test for null.
            this.InstallProperties.TryGetValue("SIGNINNAME", out name);
            if (name == string.Empty)
            {
                name = null;
            }

            // The server always becomes what CheckUri returns, even when the property is absent;
            // an empty result for a given value is logged as invalid.
            var found = this.InstallProperties.TryGetValue("SIGNINSERVER", out server);
            var checker = SysFolders.CheckUri(server);
            if (found && string.IsNullOrEmpty(checker))
            {
                Logger.Log.Error(string.Format("Invalid SIGNINSERVER passed '{0}'. Using default value instead.", server ?? string.Empty));
            }

            server = checker;
        }

        /// <summary>
        /// Only the value "verbose", in any case, changes the log configuration; other values are
        /// ignored.
        /// </summary>
        public void SetLoggingSettings()
        {
            string logMode = null;
            if (!Instance.InstallProperties.TryGetValue("LOGMODE", out logMode) || string.IsNullOrEmpty(logMode))
            {
                return;
            }
            if (logMode.Equals("verbose", StringComparison.InvariantCultureIgnoreCase))
            {
                var cfgr = new LeanManagedUtils.Logging.BasicConfiguration();
                cfgr.ApplyLogMode(LoggerSettings.LogMode.Verbose);
                cfgr.Save();
            }

            return;
        }

        /// <summary>
        /// Writes the balloon cycle, converted from minutes to milliseconds, into the program's
        /// configuration file; nothing happens when the property is unset or the file is missing.
        /// </summary>
        public void ApplyBalloonCycleInstallProperty()
        {
            var balloonCycle = Instance.GetBalloonCycleInstallProperty();
            if (balloonCycle == -1)
            {
                return;
            }

            // Example: 5 minutes gives "300000"; in the default unchecked context a cycle above
            // 35791 minutes overflows int and wraps.
            var balloonCycleInMilliSecStr = (balloonCycle * 60 * 1000).ToString();
                
            // The running AppDomain's configuration file, which is rewritten in place.
            var confFile = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (string.IsNullOrEmpty(confFile) || !System.IO.File.Exists(confFile))
            {
                return;
            }

            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(confFile);
                var balloonCyclenode = doc.SelectSingleNode(@"//userSettings/DalmeDex.UI.Settings/setting[@name='SilentSignInBalloonTimerInterval']/value");
                
                // A missing setting node makes SelectSingleNode return null; the resulting
                // exception is logged and the file is not saved.
                balloonCyclenode.InnerText = balloonCycleInMilliSecStr;
                doc.Save(confFile);
            }
            catch (Exception exp)
            {
                Logger.Log.ErrorException(string.Format("Failed ApplyBalloonCycleInstallProperty. confFile = '{0}'.", confFile), exp);
            }

        }

        /// <summary>
        /// Writes the RMS creation value into the configuration file and reloads the settings;
        /// skipped when the property is unset or the file is missing.
        /// </summary>
        public void ApplyEnableRMSCreationInstallProperty()
        {
            var enableRMSCreation = Instance.GetEnableRMSCreationInstallProperty();
            if (enableRMSCreation == -1)
            {
                return;
            }

            var enableRMSCreationInMilliSecStr = enableRMSCreation.ToString();
                
            var confFile = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (string.IsNullOrEmpty(confFile) || !System.IO.File.Exists(confFile))
            {
                return;
            }

            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(confFile);
                var balloonCyclenode = doc.SelectSingleNode(@"//userSettings/GarriRex.Settings/setting[@name='EnableRMSCreation']/value");
                
                balloonCyclenode.InnerText = enableRMSCreationInMilliSecStr;
                doc.Save(confFile);
                // Reload makes the running settings object pick up the value just saved to disk.
                GarriRex.Settings.Default.Reload();
            }
            catch (Exception exp)
            {
                Logger.Log.ErrorException(string.Format("Failed ApplyEnableRMSCreationInstallProperty. confFile = '{0}'.", confFile), exp);
            }

        }
        #endregion

        /// <summary>
        /// Decrypts the stored refresh token for the user on the server; null when the user is not
        /// registered, the column cannot be read, or decryption fails with both entropies.
        /// </summary>
        public string GetRefreshToken(string email, string server)
        {
            bool decrypted = false;
            byte[] plainBlock = null;
            try
            {
                using (DAL dal = new DAL(DatabasePath))
                {
                    DataRow drUser = dal.Registrations.GetRegisteredUserInfo(email, server);
                    if (drUser == null)
                    {
                        return null;
                    }

                    // The column holds base64 of the encrypted UTF-16 token; an unreadable column
                    // throws and ends in the catch below.
                    byte[] cipherBlock = Convert.FromBase64String((string)drUser["refresh_token"]);
                    string salt = email + "/" + server + REFRESH_TOKEN_SUFFIX;

                    byte[] entropy = null;
                    // Where IsInstalledInVDI is true no entropy is used, matching how
                    // SetRefreshToken encrypts there.
                    if (!LeanManagedUtils.RegUtils.IsInstalledInVDI()) // VDI
                    {
                        entropy = CryptoUtils.GetEntropyEx(salt);
                    }

                    // The first try uses the entropy from GetEntropyEx, which SetRefreshToken also
                    // uses.
                    decrypted = CryptoUtils.DecryptBlock(entropy, cipherBlock, ref plainBlock);
                    if (!decrypted)
                    {
                        Logger.Log.Warn("Failed to decrypt user private key with NEW entropy");
                        // The GetEntropy fallback is only tried when entropy was used, so VDI
                        // installs get a single attempt.
                        if (entropy != null)
                        {
                            entropy = CryptoUtils.GetEntropy(salt);
                            decrypted = CryptoUtils.DecryptBlock(entropy, cipherBlock, ref plainBlock);
                            if (!decrypted)
                            {
                                Logger.Log.Error("Failed to decrypt user private key with OLD entropy");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the database, base64 or decryption, gives null.
                decrypted = false;
                Logger.Log.WarnException(string.Format("Exception caught when trying to GetRefreshToken for Email {0} server {1}:", email, server), ex);
            }

            if (!decrypted)
            {
                return null;
            }

            // Decoded as UTF-16 to match Encoding.Unicode in SetRefreshToken.
            return System.Text.Encoding.Unicode.GetString(plainBlock);
        }

        /// <summary>
        /// Signs the user in with the device ID, using the email server when none is given; any
        /// exception gives InvalidCredentials.
        /// </summary>
        public LoginResult StartSessionWithDeviceId(string email, string server)
        {
            if (string.IsNullOrEmpty(server))
            {
                server = Instance.EmailServer;
            }

            if (server == null)
            {
                return LoginResult.InvalidCredentials;
            }

            // An open session for the same key is reported, not replaced.
            if (Instance.ContainsKey(server, email))
            {
                return LoginResult.SessionAlreadyActive;
            }

            ApiSession apiSession = null;
            // After the check above the lookup normally yields no session, so a new one is created
            // below.
            LoginResult loginResult = Instance.GetSession(email, server, out apiSession);
            try
            {
                if (apiSession == null)
                {
                    // The new session subscribes its expiry, connection and socket events.
                    Instance.CreateSession(server, email, out apiSession, true);
                }

                // A failed sign-in leaves the created session unregistered.
                loginResult = apiSession.StartSessionWithDeviceId(email);
                if (loginResult == LoginResult.Success)
                {
                    // Only a successful session is registered.
                    Instance.Add(server, email, apiSession);
                }

                DateTime onlineTime;
                // Runs even after a failed sign-in; a detected mismatch makes the result
                // InvalidCredentials, but an already added session stays registered.
                if (TimeTamperingUtils.Instance.DetectOnlineTimeTampering(apiSession, email, server, out onlineTime, true))
                {
                    loginResult = LoginResult.InvalidCredentials;
                }

                return loginResult;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("caught WELSAVO::Interfaces::ServerException", ex);
                return LoginResult.InvalidCredentials;
            }
        }

        /// <summary>
        /// Signs the user in with a password; checkTimeTampering false skips the clock check.
        /// Exceptions give InvalidCredentials with apiSession possibly set.
        /// </summary>
        public LoginResult StartSessionWithPassword(string email, string server, string password, DAL dal, out ApiSession apiSession, bool checkTimeTampering = true)
        {
            apiSession = null;
            if (string.IsNullOrEmpty(server))
            {
                server = Instance.EmailServer;
            }

            if (server == null)
            {
                return LoginResult.InvalidCredentials;
            }

            if (Instance.ContainsKey(server, email))
            {
                return LoginResult.SessionAlreadyActive;
            }

            LoginResult loginResult = Instance.GetSession(email, server, out apiSession);
            try
            {
                if (apiSession == null)
                {
                    // The service variant skips the sign-in type query and subscribes only
                    // connection events.
                    Instance.CreateSessionForService(server, email, out apiSession);
                }

                loginResult = apiSession.StartSessionWithPassword(email, password);
                if (loginResult == LoginResult.Success)
                {
                    Instance.Add(server, email, apiSession);
                }

                DateTime onlineTime;
                // As with device-ID sign-in, a detected mismatch changes the result but does not
                // remove an added session.
                if (checkTimeTampering && TimeTamperingUtils.Instance.DetectOnlineTimeTampering(apiSession, email, server, out onlineTime, true))
                {
                    loginResult = LoginResult.InvalidCredentials;
                }

                return loginResult;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("caught WELSAVO::Interfaces::ServerException", ex);
                return LoginResult.InvalidCredentials;
            }
        }

        /// <summary>
        /// Counts socket exceptions within a 300-second window and, once more than one is counted,
        /// starts another copy of the program with this process's ID.
        /// </summary>
        private void apiSession_SocketExceptionCaught(object sender, SocketException se)
        {
            Logger.Log.Error(string.Format("Detected LoginFailedSocketException. m_SocketExceptionCounter = {0}. MaxAllowedSocketExceptionsWindowDurationSeconds = {1}.",m_SocketExceptionCounter,MaxAllowedSocketExceptionsWindowDurationSeconds));

            this.m_SocketExceptionCounter++;
            // With MaxAllowedSocketExceptions 1, the second counted exception triggers the
            // relaunch.
            if (this.m_SocketExceptionCounter > MaxAllowedSocketExceptions)
            {
                Logger.Log.Error(string.Format("!!! Detected too many LoginFailedSocketException, launching another engine with argument to kill this engine !!! m_SocketExceptionCounter = {0}. MaxAllowedSocketExceptionsWindowDurationSeconds = {1}.", m_SocketExceptionCounter, MaxAllowedSocketExceptionsWindowDurationSeconds));
                // Parking the counter at int.MinValue keeps further exceptions from triggering
                // another relaunch until the window reset sets it back to 0.
                this.m_SocketExceptionCounter = int.MinValue;
                LaunchAnotherEngineWithKillCurrentEngineArgument();
            }

            DateTime now = DateTime.Now;
            // The first exception only records the window start.
            if (this.m_LastSocketExceptionTime == default(DateTime))
            {
                this.m_LastSocketExceptionTime = now;
                return;
            }

            TimeSpan diff = now - this.m_LastSocketExceptionTime;
            // The window start moves only on a reset, so it measures from the first exception of
            // the window, not from the latest.
            if (diff.TotalSeconds > MaxAllowedSocketExceptionsWindowDurationSeconds)
            {
                this.m_SocketExceptionCounter = 0;
                this.m_LastSocketExceptionTime = now;
            }
        }

        /// <summary>
        /// Hides the tray icon, then on a separate STA thread waits two seconds and starts this
        /// process's executable again with "-channel=" and the current process ID.
        /// </summary>
        private void LaunchAnotherEngineWithKillCurrentEngineArgument()
        {
            SystemTrayIconForm.HideIcon();
            Thread th = new Thread(() =>
            {
                // Two seconds pass between hiding the icon and starting the new process.
                Thread.Sleep(2000);
                Process currentProcess = Process.GetCurrentProcess();
                int currentProcessId = currentProcess.Id;
                string fullPathCurrentApp = string.Empty;
                string executablePath = string.Empty;
                try
                {
                    // Module 0 is the main module, so its path is the running executable; if it
                    // cannot be read, no process is started.
                    fullPathCurrentApp = currentProcess.Modules[0].FileName;
                    executablePath = Path.GetDirectoryName(fullPathCurrentApp);
                }
                catch { }

                if (!string.IsNullOrEmpty(fullPathCurrentApp))
                {
                    using (Process currProc = new Process())
                    {
                        currProc.StartInfo.UseShellExecute = false;
                        // Example: process ID 4321 gives the argument "-channel=4321".
                        currProc.StartInfo.Arguments = SD_CHANNEL_PARAMETER + currentProcessId.ToString();
                        currProc.StartInfo.CreateNoWindow = false;
                        currProc.StartInfo.FileName = fullPathCurrentApp;
                        currProc.StartInfo.WorkingDirectory = executablePath;
                        currProc.Start();
                    }
                }

                return;
            });
            // STA is set before Start, which is the only point the apartment state can be changed.
            th.SetApartmentState(ApartmentState.STA);

            th.Start();
        }

        /// <summary>
        /// Converts the session's server to its stored form so it matches SyncServer and the keys
        /// of m_ServerConnections.
        /// </summary>
        private void apiSession_ConnectionEstablished(object sender)
        {
            string server = StoredServer((sender as ApiSession).Connection);
            ConnectionEstablished(server);
        }
        /// <summary>
        /// Marks the server as disconnected and, for the sync server, refreshes the syncing files
        /// once on the change from connected to disconnected.
        /// </summary>
        private void apiSession_ConnectionLost(object sender)
        {
            string server = StoredServer((sender as ApiSession).Connection);
            bool isSyncSession = server == SyncServer;

            Logger.Log.Info(string.Format("Connection Lost for server '{0}' (SyncServer='{1}')", server, SyncServer));
            lock (m_ServerConnections)
            {
                if (isSyncSession)
                {
                    // Refresh only on a real transition: a server unknown or already marked down
                    // does not trigger it again.
                    if (!m_ServerConnections.ContainsKey(server) || !m_ServerConnections[server])
                    {
                        isSyncSession = false;
                    }

                }
                // Recorded for any server, so IsServerConnected sees the loss without a new test.
                m_ServerConnections[server] = false;
            }
            // The refresh also needs both the download launcher and the upload manager to be set.
            if (isSyncSession && m_DownloadLauncher != null && m_UploadManager != null)
            {
                m_UploadManager.RefreshAllSyncingFiles();
            }

            return;
        }


        internal static string BuildKey(string server, string email)
        {
            // A server stored with its scheme ("http://host:port") and the host name its sessions
            // report (Connection.ServerHostName, "host:port") name the same server.
            Uri serverUri;
            if (server != null && server.Contains(Uri.SchemeDelimiter) && Uri.TryCreate(server, UriKind.Absolute, out serverUri))
            {
                server = serverUri.Authority;
            }
            // The whole key is lowercased, so lookups do not depend on letter case.
            return (server + ":" + email).ToLower();
        }

        private static string GetServerFromKey(string key)
        {
            // The email is after the last ':'; the server before it may hold a port ("host:port").
            int split = key.LastIndexOf(Sessions.SplitterChar);
            if (split < 0)
            {
                return string.Empty;
            }
            return key.Substring(0, split);
        }

        private static string GetEmailFromKey(string key)
        {
            int split = key.LastIndexOf(Sessions.SplitterChar);
            if (split < 0)
            {
                return string.Empty;
            }
            return key.Substring(split + 1);
        }

        /// <summary>
        /// Drops an expired session and, when it belonged to the active sync user on the sync
        /// server, tells the tray form that sync lost its session.
        /// </summary>
        private void apiSession_SessionExpired(object sender)
        {
            ApiSession apiSession = sender as ApiSession;
            if (apiSession != null)
            {
                string server = StoredServer(apiSession.Connection);
                string actualEmail = apiSession.ActiveEmail;
                
                // The tray is told only when a registered session was really removed, so repeated
                // expiry events do not repeat the message.
                if (Remove(server, actualEmail))
                {
                    string syncEmail = SyncUtils.Instance.GetActiveSyncUserEmail();
                    string syncEmailServer = SyncServer;
                    // The sync user and server are compared case-insensitively against the expired
                    // session's address and stored server.
                    if (!string.IsNullOrEmpty(syncEmail) && syncEmail.Equals(actualEmail, StringComparison.InvariantCultureIgnoreCase) && syncEmailServer.Equals(server, StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_SystemTrayIconForm.LostSyncSession(actualEmail, server, apiSession.UserPlan.DeviceID);
                    }
                }
            }
        }

        /// <summary>
        /// Tries to open a new session for a user after expiry: OAuth servers go through
        /// AttemptStartSessionWithOAuth, others need a device ID and a verified email and then sign
        /// in by device ID.
        /// </summary>
        private bool TryToRestartSession(string server, string email)
        {
            Logger.Log.Debug(string.Format("Attempting to start a new session for user {0} on server {1} due to session expiration", email, server));
            try
            {
                ApiSession tempApiSession;
                // WD-16396
                if (CreateSession(server, email, out tempApiSession).IsOAuth())
                {
                    // Pending and already active count as success, since a session exists or is
                    // being made.
                    var oAuthLoginReponse = AttemptStartSessionWithOAuth(email, server, false);
                    Logger.Log.Debug("Got login response: " + oAuthLoginReponse);
                    return oAuthLoginReponse == LoginResult.Success || oAuthLoginReponse == LoginResult.SessionAlreadyActive || oAuthLoginReponse == LoginResult.OAuthRequestPending;    
                }

                // The session created above has no device ID when the server's cookie holds none.
                if (string.IsNullOrEmpty(tempApiSession.UserPlan.DeviceID))
                {
                    Logger.Log.Debug("Can not start session - Device ID not found");
                    return false;
                }

                if (!tempApiSession.SignInManager.IsEmailVerified(email))
                {
                    Logger.Log.Debug("Can not start a new session - user is not authenticated on server");
                    return false;
                }

                // C# locks are reentrant, so GetSession and Add inside this block take the same
                // lock without deadlock.
                lock (m_sessionLock)
                {
                    ApiSession tempOpenSession;
                    GetSession(email, server, out tempOpenSession);
                    if (tempOpenSession != null)
                    {
                        Logger.Log.Debug("A session is already open - no need to open a new session");
                        return true;
                    }

                    LoginResult result = tempApiSession.StartSessionWithDeviceId(email);
                    if (result != LoginResult.Success)
                    {
                        Logger.Log.Debug("Session failed to start. Reason: " + result);
                        return false;
                    }

                    Logger.Log.Debug("Session started successfully");

                    tempApiSession.SessionExpired += apiSession_SessionExpired; // register back to avoid memory leaks
                    tempApiSession.ConnectionLost += apiSession_ConnectionLost;
                    tempApiSession.ConnectionEstablished += apiSession_ConnectionEstablished;
                    this.Add(server, email, tempApiSession);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Exception caught: ", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Persists the session's new refresh token; sessions without a connection are ignored.
        /// </summary>
        private void apiSession_SessionSignInInfoChanged(object sender)
        {
            var apiSession = sender as ApiSession;
            if (apiSession != null && apiSession.Connection != null)
            {
                SetRefreshToken(apiSession);
            }
        }


        /// <summary>
        /// Encrypts the token as UTF-16 bytes with salt-derived entropy and stores it
        /// base64-encoded; must mirror GetRefreshToken so the same email and server spelling
        /// decrypt it.
        /// </summary>
        private void SetRefreshToken(string email, string server, string refreshToken)
        {
            using (DAL dal = new DAL(DatabasePath))
            {
                byte[] cipherBlock = null;
                string salt = email + "/" + server + REFRESH_TOKEN_SUFFIX;

                // Called with the salt before encryption; its effect is not visible in this class.
                CryptoUtils.HideRefreshTokenBytes(salt);

                byte[] entropy = null;
                // Where IsInstalledInVDI is true, encryption runs with null entropy, matching the
                // single decryption attempt used there.
                if (!LeanManagedUtils.RegUtils.IsInstalledInVDI()) // VDI
                {
                    entropy = CryptoUtils.GetEntropyEx(salt);
                }

                // Only the GetEntropyEx entropy is used to write; the GetEntropy fallback exists
                // only on the reading side.
                CryptoUtils.EncryptBlock(entropy, System.Text.Encoding.Unicode.GetBytes(refreshToken), ref cipherBlock);
                string cipherBlockBase64 = Convert.ToBase64String(cipherBlock);
                dal.Registrations.SetRefreshToken(email, server, cipherBlockBase64);
             }
        }

        /// <summary>
        /// Stores the session's current refresh token under its active email and stored server
        /// form; an empty token is not stored.
        /// </summary>
        private void SetRefreshToken(ApiSession apiSession)
        {
            string refreshToken = apiSession.SignInManager.RefreshToken;
            if (string.IsNullOrEmpty(refreshToken))
            {
                return;
            }

            string actualEmail = apiSession.ActiveEmail;
            string server = StoredServer(apiSession.Connection);

            SetRefreshToken(actualEmail, server, refreshToken);
        }
        
        /// <summary>
        /// On resume from suspend, logs the event on a new STA thread; no session work is done
        /// there.
        /// </summary>
        private void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Resume)
            {
                Thread thResume = new Thread(() =>
                {
                    Logger.Log.Info("System resume from suspension detected");
                    
                    return;
                });
                thResume.TrySetApartmentState(ApartmentState.STA);
                thResume.Start();
            }
        }

        /// <summary>
        /// Queries the server's sign-in methods for the email and removes a pending OAuth mark for
        /// the session's host unless the answer is exactly SignInType.OAuth.
        /// </summary>
        private SignInType GetSignInType(ApiSession apiSession, string server, string email)
        {
            var result = apiSession.SignInManager.GetSignInMethods(email);
            if (result != SignInType.OAuth)
            {
                RemovePendingOAuthSession(apiSession);
            }
            return result;
        }

        /// <summary>
        /// Inserts the registration when the address is not registered for the server, otherwise
        /// updates name, verification and type.
        /// </summary>
        private void SaveRegisteredUser(string email, string server, string username, bool isVerified, int userType)
        {
            using (DAL dal = new DAL(DatabasePath))
            {
                if (!dal.Registrations.IsEmailRegistered(email, server))
                {
                    dal.Registrations.InsertRegisteredUser(email, server, username, isVerified, userType);
                }
                else
                {
                    dal.Registrations.UpdateRegisteredUser(email, server, username, isVerified, userType);
                }
            }
        }

        /// <summary>
        /// Generates a new GUID and returns it as a string
        /// </summary>
        /// <returns></returns>
        private string GetNewGUID()
        {
            // Produces the 36-character hyphenated form, e.g.
            // "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx".
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Raises AllSessionsLoggedOff with null arguments when any handler is attached.
        /// </summary>
        private void ReportLogoff()
        {
            if (AllSessionsLoggedOff != null)
            {
                this.AllSessionsLoggedOff(this, null);
            }
        }


        /// <summary>
        /// Makes the local verified users of a server equal the server's list: drops users the
        /// server no longer lists, then registers and signs in the listed ones; it stops early when
        /// a clock mismatch is detected.
        /// </summary>
        private void SyncUserMailsList(List<IUserDetails> verifiedEmails, string server, bool updateSyncStatus, ref string syncEmail, ref string syncEmailToRemove, DAL dal)
        {
            // Remove accounts that are no longer verified
            List<string> registeredMails = new List<string>();

            DataTable dtverifiedMails = dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.Verified, server, (int)UserType.User);
            foreach (DataRow dr in dtverifiedMails.Rows)
            {
                string tmpMail = dr["email"] as string;
                bool needToRemoveAccount = true;
                foreach (IUserDetails userDetails in verifiedEmails)
                {
                    // Case-sensitive exact comparison, so a case difference marks a user for
                    // removal and re-adds it below.
                    if (userDetails.email == tmpMail)
                    {
                        needToRemoveAccount = false;
                        break;
                    }
                }

                if (needToRemoveAccount)
                {
                    registeredMails.Add(tmpMail);
                }
            }

            // Remove unverified mail addresses
            for (int i = 0; i < registeredMails.Count; ++i)
            {
                ApiSession apiSession;
                // Only an open session is removed; the registration row is deleted either way.
                GetSession(registeredMails[i], server, out apiSession);
                if (apiSession != null)
                {
                    Remove(server, registeredMails[i]);
                }

                // Deleting the row makes the user unverified locally until the loop below adds
                // them back.
                dal.Registrations.DeleteRegisteredMail(registeredMails[i], server);

                // If several removed users are saved sync users, the last one wins.
                if (SyncServer == server && SyncUtils.Instance.IsSavedSyncUser(registeredMails[i]))
                {
                    syncEmailToRemove = registeredMails[i];
                }
            }

            foreach (IUserDetails userDetails in verifiedEmails)
            {
                // Every listed user and its domain are stored or updated as verified before
                // sign-in.
                SaveAuthenticatedEmail(userDetails.email, server, userDetails.name);

                LoginResult loginResult = LoginResult.Success;
                // Users with an open session keep Success and only get their plans refreshed
                // below.
                if (!Instance.ContainsKey(server, userDetails.email))
                {
                    Logger.Log.Debug("About to start new session for email " + userDetails.email);
                    loginResult = this.StartSessionWithDeviceId(userDetails.email, server);
                    if (loginResult != LoginResult.Success && loginResult != LoginResult.SessionAlreadyActive)
                    {
                        Logger.Log.Error("StartSessionWithDevideId failed with loginResult = " + loginResult);
                        // A detected mismatch ends the method, leaving later users without
                        // sessions or plan updates.
                        if (TimeTamperingUtils.Instance.TimeTamperingDetected)
                            return;
                    }
                }

                // Set once per listed user; the getter clears it on first read.
                NeedToCheckKeysNow = true;
                // Plans are refreshed only for Success; SessionAlreadyActive skips the refresh but
                // still counts for the sync candidate.
                UpdatePlansAndSync(loginResult, updateSyncStatus, userDetails.email, server, ref syncEmail, dal);
            }
        }

        private void SaveAuthenticatedEmail(string email, string server, string name)
        {
            email = email.ToLower();
            string domain = email.Substring(email.IndexOf('@') + 1);
            SaveRegisteredUser(email, server, name, true, (int)UserType.User);
            SaveRegisteredUser(domain, server, name, true, (int)UserType.Domain);

        }

        /// <summary>
        /// Signs in each locally verified user of an OAuth or SAML server that has no open session,
        /// marks pending uploads as failed after a credentials failure, and offers users as sync
        /// candidates.
        /// </summary>
        private void StartOAuthSessions(string server, bool updateSyncStatus, ref string syncEmail, DAL dal)
        {
            string curSyncEmailOnEmailServer = null;
            if (updateSyncStatus)
            {
                curSyncEmailOnEmailServer = SyncUtils.Instance.GetActiveSyncUserEmail();
            }
            // Cleared before the loop, so only detections during this server's sign-ins count.
            TimeTamperingUtils.Instance.TimeTamperingDetected = false;
            DataTable dtVerifiedUsers = dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.Verified, server, (int)UserType.User);
            foreach (DataRow dr in dtVerifiedUsers.Rows)
            {
                string sEmail = dr["email"] as string;

                LoginResult loginResult = LoginResult.Success;

                if (!Instance.ContainsKey(server, sEmail))
                {
                    Logger.Log.Debug("About to start new session for email " + sEmail);

                    // Pending uploads decide whether a failed token refresh may show the sign-in
                    // UI.
                    DataTable dt = dal.Documents.UserPendingUploads(sEmail, server);

                    bool isSyncUser = false;
                    if (updateSyncStatus)
                    {
                        // A user is the sync user when there is no current sync user and the row's
                        // sync_decline_count is 0, or when the address equals the current sync
                        // user.
                        bool isSyncUserEmail = (string.IsNullOrEmpty(curSyncEmailOnEmailServer) && long.Parse(dr["sync_decline_count"] as string) == 0) || (curSyncEmailOnEmailServer == sEmail);
                        if (isSyncUserEmail)
                        {
                            isSyncUser = true;
                        }
                    }

                    // The interactive fallback is allowed only when the user has pending uploads
                    // or is the sync user.
                    bool showUiIfRefreshFails = dt.Rows.Count > 0 || isSyncUser;

                    // The third argument becomes attemptWithoutRefreshToken, so without pending
                    // uploads or sync a user with no stored token gets NoRefreshToken.
                    loginResult = AttemptStartSessionWithOAuth(sEmail, server, showUiIfRefreshFails);
                    if (loginResult == LoginResult.Failed && !string.IsNullOrEmpty(sEmail))
                    {
                        // Failed means the server is not OAuth, so the device-ID sign-in is tried
                        // instead.
                        loginResult = this.StartSessionWithDeviceId(sEmail, server);
                    }
                    else
                    {
                        // Fixing WD-3633. Delete all pending uploads in case of Invalid user id and password received from the server
                        // The user will receive an error mail throw upload manager's error handler
                        if (dt.Rows.Count > 0 && loginResult == LoginResult.InvalidCredentials)
                        {
                            foreach (DataRow drDoc in dt.Rows)
                            {
                                string docid = drDoc["documentid"] as string;
                                string docName = drDoc["name"] as string;
                                // Each pending upload gets the same error code built by
                                // MakeConfHR, is set to Failed and gets a user-facing description.
                                ulong hres = Sessions.MakeConfHR((ulong)HResults.NetworkSessionError);
                                dal.Documents.SetDocumentHResultByDocId(docid, (long)hres);
                                dal.Uploads.UpdateUpload(docid, (int)WELSAVO.Interfaces.UploadStates.Failed, (long)hres, string.Empty);
                                dal.Documents.SetDocumentErrorDescription(docid, "We're sorry but the upload process of your document " + docName + " failed. Your email could not be sent and was moved to your drafts folder. Please retry later");
                            }
                        }
                        else
                        {
                            // Success and SessionAlreadyActive are expected; other results,
                            // including NoRefreshToken, are logged as errors.
                            switch (loginResult)
                            {
                                case LoginResult.Success: break;
                                case LoginResult.SessionAlreadyActive: break;
                                default:
                                    Logger.Log.Error("StartSessionWithDevideId failed with loginResult = " + loginResult);
                                    break;
                            }
                        }
                    }
                }

                // Runs for every verified user, including those whose session was already open,
                // since loginResult stays Success for them.
                UpdatePlansAndSync(loginResult, updateSyncStatus, sEmail, server, ref syncEmail, dal);
            }
        }


        /// <summary>
        /// Refreshes the user's plans after a successful sign-in and names the user as sync
        /// candidate when none has been chosen yet.
        /// </summary>
        private void UpdatePlansAndSync(LoginResult loginResult, bool updateSyncStatus, string sEmail, string server, ref string syncEmail, DAL dal)    
        {
            // Only start a new session if login started a session
            if (loginResult == LoginResult.Success && !UpdateUserPlans(sEmail, server, dal))
            {
                Logger.Log.Error("Failed to update the data to the user " + sEmail);
            }
            // A candidate is set only if no sync is active for the server, no earlier user was
            // picked, and the user is pending sync.
            if (updateSyncStatus && string.IsNullOrEmpty(SyncUtils.Instance.GetActiveSyncExists(server)) && string.IsNullOrEmpty(syncEmail) && SyncUtils.Instance.IsEmailPendingSync(sEmail))
            {
                syncEmail = sEmail;
            }
        }

        /// <summary>
        /// True when the server's list and the local verified users differ in any address, ignoring
        /// case and duplicates.
        /// </summary>
        private bool IsLocalDatabaseOutdated(List<IUserDetails> response, string server, DAL dal)
        {
            List<string> dbEmailAddresses = new List<string>();
            List<string> jsonEmailAddresses = new List<string>();

            foreach (IUserDetails details in response)
            {
                // Both lists are lowercased so case differences are not counted.
                jsonEmailAddresses.Add(details.email.ToLower());
            }

            DataTable applicationEmailAddrs = dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.Verified, server, (int)UserType.User);

            foreach (DataRow dr in applicationEmailAddrs.Rows)
            {
                string dbEmailAddress = dr["email"] as string;
                dbEmailAddresses.Add(dbEmailAddress.ToLower());
            }

            dbEmailAddresses.Sort();
            jsonEmailAddresses.Sort();

            // Find out if any element in one list isn't in the other - by finding the union, removing the intersection and checking if there are any remaining elements
            List<string> differences = jsonEmailAddresses.Union(dbEmailAddresses).Except(jsonEmailAddresses.Intersect(dbEmailAddresses)).ToList();

            // Example: server {a, b} and local {b, c} give union {a, b, c}, intersection {b},
            // difference {a, c}, so true.
            return differences.Count > 0;
        }

        /// <summary>
        /// Deletes every stored server row and that server's authentication cookie.
        /// </summary>
        private void RemoveAllServersAndCookies()
        {
            using (DAL dal = new DAL(DatabasePath))
            {
                DataTable dt = dal.Servers.GetAllServers();
                foreach (DataRow dr in dt.Rows)
                {
                    string url = dr["url"] as string;
                    dal.Servers.RemoveServer(url);
                    new AuthenticationCookie(url).DeleteCookie();
                }

            }
        }


        /// <summary>
        /// Signs in to WDRM on the host with the session's tokens when the host serves it and
        /// reports a version of 2 or higher; failures are only logged.
        /// </summary>
        private void AuthenticateWDRM(string host, string accessToken, string refreshToken, string signOutUri, string authMethod)
        {
            Logger.Log.Debug("Trying to authenticate with WDRM on host: {0}, with access token: {1}, refresh token: {2}, sign out url: {3}", host, TokenLogHelper.CensorAccessToken(accessToken), TokenLogHelper.CensorRefreshToken(refreshToken), signOutUri);
            try
            {
                // The check goes to "<host>/wdidsrv" with the shared proxy settings.
                ApiSession wdrmApiSession = new ApiSession(string.Format("{0}/wdidsrv", host), null);
                SaveProxySettings(wdrmApiSession);
                // A failed connection test means no WDRM sign-in is tried.
                var err = wdrmApiSession.Connection.TestConnectionSettings();
                if (err != ConnectionError.Success)
                {
                    Logger.Log.Warn("Failed to find WDRM server on host {0}", host);
                    return; //i.e wdrm is not installed on the server
                }

                if (!IsSSOSupported(host, wdrmApiSession))
                {
                    Logger.Log.Warn("SSO is not supported by WDRM on {0}", host);
                    return; //i.e wdrm version doesn't support SSO - it's an OLD version probably
                }

                // The browser forms need an STA thread, so the sign-in runs on its own thread and
                // its errors are caught there.
                Thread thAuthWDRM = new Thread(() =>
                                                   {
                                                       try
                                                       {
                                                           AuthenticateWithWDRM(host, accessToken, refreshToken, signOutUri, authMethod);
                                                       }
                                                       catch (Exception ex)
                                                       {
                                                           Logger.Log.ErrorException("Inside internal thread, Failed to authenticate with WDRM on " + host, ex);
                                                       }
                                                       return;
                                                   });
                // TrySetApartmentState returns false instead of throwing if the state cannot be
                // set.
                thAuthWDRM.TrySetApartmentState(ApartmentState.STA);
                thAuthWDRM.Start();
                // Waits at most 60 seconds; after a timeout the thread keeps running and only a
                // log line is written.
                if (!thAuthWDRM.Join(60000))
                {
                    Logger.Log.Info("WDRM authentication thread terminated.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to authenticate with WDRM on " + host, ex);
            }
        }

        /// <summary>
        /// Shows a modal browser on the sign-in page, then, if it yields a redirect, adds the
        /// tokens and sign-out data to the redirect's query and shows a second modal browser on
        /// that URL.
        /// </summary>
        private static void AuthenticateWithWDRM(string host, string accessToken, string refreshToken, string signOutUri, string authMethod)
        {
            String signInUri = String.Format("{0}/_wmcs/auth/signin", ServerBaseUrl(host)); 
            String returnUri = String.Format("{0}/_wmcs/signedin.html", ServerBaseUrl(host));
            var browser = new WDRMBrowserForm(signInUri, returnUri);
            browser.ShowDialog();
            
            // A null redirect parameter ends the flow without the second browser.
            string redirect = browser.RedirectParam;
            if (redirect == null)
            {
                Logger.Log.Warn("Didn't get redirect param, probably already authenticated on {0}", host);
                return;
            }

            //construct url for authentication
            UriBuilder builder = new UriBuilder(redirect);
            
            // Existing query parameters are kept and the five values are appended after them.
            NameValueCollection queryParams = HttpUtility.ParseQueryString(builder.Query);
            queryParams.Add("accessToken", accessToken);
            queryParams.Add("hostName", host);
            queryParams.Add("refreshToken", refreshToken);
            queryParams.Add("signoutUri", signOutUri);
            queryParams.Add("authMethod", authMethod);

            // The collection's ToString URL-encodes the values, so tokens with reserved characters
            // stay intact in the query.
            builder.Query = queryParams.ToString();

            // Both forms are modal, so this thread blocks until each is closed.
            WDRMBrowserForm finalForm = new WDRMBrowserForm(builder.ToString(), returnUri);
            
            finalForm.ShowDialog();

            Logger.Log.Debug("Authentication completed successfully");
        }

        /// <summary>
        /// Asks the host's wdidsrv for its version and treats major version 2 or above as
        /// SSO-capable; any failure, including an unparsable reply, gives false.
        /// </summary>
        private bool IsSSOSupported(string host, ApiSession session)
        {
            try
            {
                Logger.Log.Debug("About to check wdidsrv version for host: {0}", host);

                String url = String.Format("{0}/wdidsrv/api/version", ServerBaseUrl(host));
                HttpWebRequest httpWebRequest = session.CreateRequest(url);
                // A ten-second timeout keeps the check from holding up sign-in for long.
                httpWebRequest.Timeout = 10 * 1000; // 10 Seconds
                httpWebRequest.Headers.Add(System.Net.HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                httpWebRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                using (HttpWebResponse response = httpWebRequest.GetResponse() as HttpWebResponse)
                {
                    String value = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    Logger.Log.Debug("Received reply: {0}", value);
                    
                    // The body must be a dotted version such as "2.1"; other text throws and gives
                    // false.
                    System.Version version = new System.Version(value);

                    // Example: "2.1" gives true, "1.9.3" gives false.
                    return version.Major >= 2;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Failed to get wdidsrv version", ex);
                return false;
            }
        }

        #endregion

       #region Explorer Context Menu override

        /// <summary>
        /// Registers the "Addin.Office.dll" next to this assembly by calling Register on its
        /// DalmeDex.Addin type; false on any failure.
        /// </summary>
        public bool RegisterOfficeAddin()
        {
            try
            {
                var currentDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string assemblyName = "Addin.Office";
                string dllFullName = Path.Combine(currentDirectory, assemblyName + ".dll");
                string addInNamespace = "DalmeDex";
                return RegisterAssembly(dllFullName, addInNamespace, "Addin");
            }
            catch (Exception exp)
            {
                Logger.Log.ErrorException("Inside RegisterShellExtension. Exception thrown !", exp);
                return false;
            }
        }

        /// <summary>
        /// Same as RegisterOfficeAddin but calls UnRegister on the type.
        /// </summary>
        public bool UnRegisterOfficeAddin()
        {
            try
            {
                var currentDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string assemblyName = "Addin.Office";
                string dllFullName = Path.Combine(currentDirectory, assemblyName + ".dll");
                string addInNamespace = "DalmeDex";
                return UnRegisterAssembly(dllFullName, addInNamespace, "Addin");
            }
            catch (Exception exp)
            {
                Logger.Log.ErrorException("Inside UnRegisterShellExtension. Exception thrown !", exp);
                return false;
            }
        }

        // Register dll that implement the IDomainExtension interface for Outlook or explorer
        public bool RegisterAssembly(string assemblyFullPath, string assemblyNamespace, string classString)
        {
            return RegUnRegInternal(assemblyFullPath, assemblyNamespace, classString, "Register");
        }

        // UnRegister dll that implement the IDomainExtension interface for Outlook or explorer
        public bool UnRegisterAssembly(string assemblyFullPath, string assemblyNamespace, string classString)
        {
            return RegUnRegInternal(assemblyFullPath, assemblyNamespace, classString, "UnRegister");
        }

        #endregion
    
        #region PdfPrint

        /// <summary>
        /// A plan that allows downloading originals gets at least Recommend, one that forbids it
        /// always gets None. Example: allowed with mode None gives Recommend; not allowed with mode
        /// Recommend gives None.
        /// </summary>
        private WELSAVO.Interfaces.PermissionMode GetDownloadOriginalMode(WELSAVO.Interfaces.IUserPlan userPlan)
        {
            WELSAVO.Interfaces.PermissionMode downloadOriginalMode = userPlan.DownloadOriginalMode;
            if (userPlan.AllowDownloadOriginal)
            {
                if (userPlan.DownloadOriginalMode == WELSAVO.Interfaces.PermissionMode.None)
                {
                    downloadOriginalMode = WELSAVO.Interfaces.PermissionMode.Recommend;
                }
            }
            else
            {
                downloadOriginalMode = WELSAVO.Interfaces.PermissionMode.None;
            }
            return downloadOriginalMode;
        }

        #endregion

        /// <summary>
        /// Writes the session's plan into the secure transfer, permission and exchange permission
        /// tables for the user on the server.
        /// </summary>
        private void SaveUserPlans(string sEmail, string server, DAL dal, ApiSession session)
        {
            int securityTransferMode = session.UserPlan.SecurityTransferMode;
            bool exchangeNonControllableTypesNotAllowed = session.UserPlan.ExchangeNonControllableTypesNotAllowed; //Send non-controllable as is - allow sending original Docs option
            bool convertDocxAndPptxToPDF = session.UserPlan.IsSecureTransferFileNotConverted;

            bool isWatermarkDefault = session.UserPlan.IsWatermarkDefault;
            int downloadOriginalMode = (int)GetDownloadOriginalMode(session.UserPlan);
            int downloadProtectedMode = (int)session.UserPlan.DownloadProtectedMode;
            bool SendProtectedEnable = session.UserPlan.IsOutlookSendEnabled;
            bool userEnableSendProtected = session.UserPlan.AllowDownloadProtected;
            bool enableWDSentItems = session.UserPlan.EnableWDSentItems;

            dal.Registrations.SaveSecureTransferPlans(sEmail, server, securityTransferMode, exchangeNonControllableTypesNotAllowed, convertDocxAndPptxToPDF);
            dal.Registrations.SavePermissionsPlans(sEmail, server, isWatermarkDefault, downloadOriginalMode, downloadProtectedMode, SendProtectedEnable, userEnableSendProtected, enableWDSentItems);
          
            dal.ExchangePermissions.InsertOrUpdateUserPermissions(
                    sEmail,
                    server,
                    session.UserPlan.DefaultExchangePermissions.CanCopy,
                    session.UserPlan.DefaultExchangePermissions.CanEdit,
                    session.UserPlan.DefaultExchangePermissions.CanPrint,
                    session.UserPlan.DefaultExchangePermissions.Spotlight,
                    session.UserPlan.DefaultExchangePermissions.CanDownloadOriginal,
                    session.UserPlan.DefaultExchangePermissions.CanDownloadProtected,
                    session.UserPlan.DefaultExchangePermissions.Watermark,
                    session.UserPlan.DefaultExchangePermissions.ProgrammaticAccess,
                    session.UserPlan.DefaultExchangePermissions.DefaultExpirationDays,
                    session.UserPlan.DefaultExchangePermissions.Curtain,
                    session.UserPlan.DefaultExchangePermissions.PdfPrint,
                    (int)session.UserPlan.DefaultExchangePermissions.whoCanView,
                    session.UserPlan.ExchangeAutoComplete,
					session.UserPlan.WSAutoComplete,
                    session.UserPlan.SimpleShareEnabled,
                    session.UserPlan.SimpleShareDefault
                    );
        }

        /// <summary>
        /// Loads the assembly, creates its namespace.class type and calls the named instance method
        /// with the type itself as the single argument; true only when the call returned without
        /// throwing.
        /// </summary>
        private static bool RegUnRegInternal(string assemblyFullPath, string assemblyNamespace, string classString, string method)
        {
            try
            {
                // Errors are logged here and not rethrown; the result is false when the type was
                // not found or the call failed.
                Assembly assm = Assembly.LoadFrom(assemblyFullPath);                
                var dllName = Path.GetFileNameWithoutExtension(assemblyFullPath);

                string nameSpaceClassString = assemblyNamespace + "." + classString;
                Type dllType = assm.GetType(nameSpaceClassString);
                if (dllType == null)
                {
                    // GetTypes is only called to log what the assembly contains; if it throws, the
                    // ReflectionTypeLoadException handler below logs the loader errors instead.
                    var types = assm.GetTypes();
                    var t = string.Join(";", types.OfType<Type>().Select(i => (i == null) ? (string.Empty) : (i.ToString())).ToArray());
                    Logger.Log.Error(string.Format("Registration failed: Failed to find type '{0}' from Assembly '{1}', types.Length='{2}', types='{3}'.", nameSpaceClassString, dllName, types.Length, t));
                    return false;
                }
                // The type needs a public parameterless constructor, else CreateInstance throws
                // and false is returned.
                object dllTypeinst = Activator.CreateInstance(dllType);
                Type[] paramType = new Type[] { dllType };
                // The single argument passed is the Type object, so the target method must accept
                // one parameter of a compatible type.
                dllType.InvokeMember(method,
                                     BindingFlags.InvokeMethod,
                                     null,
                                     dllTypeinst,
                                     paramType);
                return true;
            }
            catch (ReflectionTypeLoadException exp)
            {
                StringBuilder sb = new StringBuilder();
                // Each loader error's message is collected, with its fusion log when the missing
                // file produced one.
                foreach (Exception ex in exp.LoaderExceptions)
                {
                    sb.AppendLine(ex.Message);
                    var fileNotFoundException = ex as FileNotFoundException;
                    if (fileNotFoundException != null)
                    {
                        if(!string.IsNullOrEmpty(fileNotFoundException.FusionLog))
                        {
                            sb.AppendLine("Fusion Log:");
                            sb.AppendLine(fileNotFoundException.FusionLog);
                        }
                    }
                    sb.AppendLine();
                }
                string errorMessage = sb.ToString();

                Logger.Log.ErrorException("ReflectionTypeLoadException: Failed to run InvokeMember + " + errorMessage, exp);
                return false;
            }
            catch (Exception exp)
            {
                Logger.Log.ErrorException("Failed to run InvokeMember + " + method + ". ", exp);
                return false;
            }
        }
        
        /// <summary>
        /// Returns the WinINet cookies for the URL, HttpOnly ones included, as a CookieContainer;
        /// null off Windows, when the lookup fails, or when there are no cookies.
        /// </summary>
        public static CookieContainer GetUriCookieContainer(Uri uri)
        {
            CookieContainer cookies = null;
            // WinINet, the browser's cookie store, exists on Windows only: elsewhere there are no
            // cookies to send.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return null;
            }
            // The buffer starts at 131072 characters; the size passed by reference is overwritten
            // with the length WinINet reports.
            int datasize = 131072;
            StringBuilder cookieData = new StringBuilder(datasize);
            // When the buffer is too small the call fails and reports the needed size, so it is
            // retried once with that size.
            if (!InternetGetCookieEx(uri.ToString(), null, cookieData, ref datasize, InternetCookieHttponly, System.IntPtr.Zero))
            {
                // A negative size here ends the lookup with null.
                if (datasize < 0)
                {
                    return null;
                }

                cookieData = new StringBuilder(datasize);
                if (!InternetGetCookieEx(uri.ToString(), null, cookieData, ref datasize, InternetCookieHttponly, System.IntPtr.Zero))
                {
                    return null;
                }
            }
            if (cookieData.Length > 0)
            {
                cookies = new CookieContainer();
                // WinINet joins cookies with ';', while SetCookies expects the comma-separated
                // header form. Example: "a=1; b=2" becomes "a=1, b=2".
                cookies.SetCookies(uri, cookieData.ToString().Replace(';', ','));
            }
            return cookies;
        }


        /// <summary>
        /// Win32 WinINet import; SetLastError lets callers read the failure code after a false
        /// return.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetGetCookieEx(
            string url,
            string cookieName,
            System.Text.StringBuilder cookieData,
            ref int size,
            Int32 dwFlags,
            IntPtr lpReserved);

        /// <summary>
        /// Open sessions keyed by BuildKey; every access goes through m_sessionLock.
        /// </summary>
        private Dictionary<string, ApiSession> m_sessions = new Dictionary<string, ApiSession>();
        /// <summary>
        /// At most one pending OAuth sign-in per host name; accessed without a lock.
        /// </summary>
        private Dictionary<string, ApiSession> m_PendingOAuthSessions = new Dictionary<string, ApiSession>();
        /// <summary>
        /// Sign-in type per server string as passed, guarded by m_SignTypeCacheLock.
        /// </summary>
        private Dictionary<string, SignInType> m_ServerSignTypesCache = new Dictionary<string,SignInType>();
        private object m_SignTypeCacheLock = new object(); // reject multiple sessions
        private object m_sessionLock = new object();

        /// <summary>
        /// Install properties keyed by exact, case-sensitive names such as "BALLOONCYCLE"; the
        /// whole dictionary can be replaced through InstallProperties.
        /// </summary>
        private Dictionary<string, string> m_InstallProperties = new Dictionary<string, string>();
		/// <summary>
		/// Last known connection state per server, with case-insensitive keys; the dictionary
		/// itself is used as its lock.
		/// </summary>
		private Dictionary<string, bool> m_ServerConnections = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Guards only the read-and-clear of m_NeedToCheckKeysNow.
        /// </summary>
        private object m_KeysCheckLock = new object();

        private bool m_IsXP = LeanManagedUtils.InstallInfo.IsXP;

        #region fields

        /// <summary>
        /// Replaced by Init; it must be set before DatabasePath is first read, as that path is
        /// cached.
        /// </summary>
        public static string DB_FILENAME = @"usersdata.db";

        /// <summary>
        /// Both values are read from the settings once, when the type is initialized.
        /// </summary>
        public static readonly string PRODUCTION_SERVER_URL = GarriRex.Settings.Default.ProductionServerUrl;
        public static readonly string PRODUCTION_SERVER_DOMAIN = GarriRex.Settings.Default.ProductionServerDomain;

        public bool FirstTime
        {
            get { return m_FirstTime; }
            set { m_FirstTime = value; }
        }

        /// <summary>
        /// A one-shot flag: the getter returns the value and clears it if it was true. Example:
        /// after setting true, the first read gives true and the second false.
        /// </summary>
        public bool NeedToCheckKeysNow
        {
            get
            {
                lock (m_KeysCheckLock)
                {
                    bool res = m_NeedToCheckKeysNow;

                    if (res == true)
                    {
                        m_NeedToCheckKeysNow = false;
                    }

                    return res;
                }
            }
            set
            {
                lock (m_KeysCheckLock)
                {
                    m_NeedToCheckKeysNow = value;
                }
            }
        }

        /// <summary>
        /// True only while RegisterUserAndVerify runs.
        /// </summary>
        public bool IsRegisteringUserForSubdomain { get; set; }
        public bool IsSyncUserMigrationInProgress { get; set; }

        /// <summary>
        /// Loaded from the database on first use and cached while non-null; the setter changes only
        /// the cache, not the database.
        /// </summary>
        public string PrimaryServer
        {
            get
            {
                if (m_primaryServer == null)
                {
                    using (DAL dal = new DAL(DatabasePath))
                    {
                        this.m_primaryServer = dal.Settings.GetStringSysParam("PrimaryServer");
                    }
                }

                return m_primaryServer;
            }
            set { m_primaryServer = value; }
        }
        public string InstallLocation { get { return LeanManagedUtils.InstallInfo.InstallLocation(); } }
      
        /// <summary>
        /// Loaded from the "EmailServer" setting on first use and cached while non-null; a null
        /// result is read again on each access.
        /// </summary>
        public string EmailServer
        {
            get
            {
                if (m_emailServer == null)
                {
                    using (DAL dal = new DAL(DatabasePath)) 
                    {
                        this.m_emailServer = dal.Settings.GetStringSysParam("EmailServer");
                    }
                }

                return m_emailServer; 
            }

            // Overrides the cached value without writing it to the database.
            set { m_emailServer = value; }
        }
        /// <summary>
        /// The sync server is always the email server, so both change together.
        /// </summary>
        public string SyncServer { get { return EmailServer; } }
        public string PendingSyncEmail { get; set; }

        /// <summary>
        /// Read by the install property methods; replacing the dictionary affects every later read.
        /// </summary>
        public Dictionary<string, string> InstallProperties
        {
            get { return m_InstallProperties; }
            set { m_InstallProperties = value; }
        }

        /// <summary>
        /// Resolved once from SysFolders and cached.
        /// </summary>
        public string UserProfileFolder
        {
            get
            {
                if ( m_userProfileFolder == null )
                {
                    m_userProfileFolder = SysFolders.GetUserProfileFolder();
                }

                return m_userProfileFolder;
            }
        }
        /// <summary>
        /// The data directory is resolved once and cached; DatabasePath, PSTPath and the update and
        /// set paths are built on it.
        /// </summary>
        public string UserDataPath
        {
            get
            {
                if (m_userDataPath == null)
                {
                    m_userDataPath = SysFolders.DalmeDexDirectoryInAppData;
                }

                return m_userDataPath;
            }
        }
        public string UserDataSetPath { get { return System.IO.Path.Combine(this.UserDataPath, "Set"); } }
        public string UserDataUpdatesPath { get { return System.IO.Path.Combine(this.UserDataPath, Sessions.UPDATES_PATH); } }
        /// <summary>
        /// Full path of the database file in the data directory, computed on first use and cached;
        /// null while the data directory is unknown.
        /// </summary>
        public string DatabasePath
        {
            get
            {
                if (m_dbPath == null && UserDataPath != null)
                {
                    m_dbPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(this.UserDataPath, DB_FILENAME));
                }
                
                return m_dbPath;
            }
        }
        public string PSTPath { get { return System.IO.Path.Combine(this.UserDataPath, Sessions.WD_PST_FILE_NAME); } }
        public string Version { get { return m_version; } }
          
        /// <summary>
        /// Assigning a launcher, even null, raises DownloadLauncherStateEvent with this instance as
        /// sender.
        /// </summary>
        public IDownloadLauncherEx DownloadLauncher
        {
            get
            {
                return m_DownloadLauncher;
            }
            set
            {
                m_DownloadLauncher = value;
                if (DownloadLauncherStateEvent != null)
                {
                    DownloadLauncherStateEvent(this);
                }
            }
        }

        public IDownloadManager DownloadManager
        {
            get { return m_DownloadManager; }
            set
            {
                m_DownloadManager = value;
            }
        }

        public IUploadManager UploadManager
        {
            get
            {
                return m_UploadManager;
            }
            set
            {
                m_UploadManager = value;
            }
        }

        public ISyncServerEx TheSyncServer
        {
            get
            {
                return m_SyncServer;
            }
            set
            {
                m_SyncServer = value;
            }
        }

        public IPDFWCFServer ThePDFWCFServer
        {
            get
            {
                return m_PDFWCFServer;
            }
            set
            {
                m_PDFWCFServer = value;
            }
        }

        public INotificationsWCFServer TheNotificationsWCFServer
        {
            get
            {
                return m_NotificationsWCFServer;
            }
            set
            {
                m_NotificationsWCFServer = value;
            }
        }

        public ISyncErrorHandler SyncErrorManager
        {
            get
            {
                return m_SyncErrorManager;
            }
            set
            {
                m_SyncErrorManager = value;
            }
        }
        

        public IFinishRegDialog FinishRegDialog
        {
            get
            {
                return m_FinishRegDialog;
            }
            set
            {
                m_FinishRegDialog = value;
            }
        }

        public ISystemTrayIconForm SystemTrayIconForm
        {
            get
            {
                return m_SystemTrayIconForm;
            }
            set
            {
                m_SystemTrayIconForm = value;
            }
        }

        public bool IsXP
        {
            get
            {
                return m_IsXP;
            }
        }

        #endregion

        #region Events Definitions

        public delegate void DownloadLauncherState(object sender);
        
        /// <summary>
        /// Raised by the DownloadLauncher setter after every assignment.
        /// </summary>
        public event DownloadLauncherState DownloadLauncherStateEvent;

        #endregion

        #region Proxy Properties

        /// <summary>
        /// The proxy values below are applied to a session only by SaveProxySettings; changing them
        /// does not update open sessions until SaveProxySettings() is called.
        /// </summary>
        public WELSAVO.Interfaces.ProxyType ProxyType { get; set;  }
        
        public bool UseProxyCredentials { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyUsername { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyPassword { get; set; }
        #endregion

        #region worker methods
        private bool m_NeedToCheckKeysNow;
        private bool m_FirstTime = false;
        /// <summary>
        /// The default value means no socket exception has started a window yet.
        /// </summary>
        private DateTime m_LastSocketExceptionTime = default(DateTime);
        /// <summary>
        /// Counts socket exceptions in the current window; int.MinValue after a relaunch.
        /// </summary>
        private int m_SocketExceptionCounter = 0;

        /// <summary>
        /// Marks the server as connected and, for the sync server, refreshes the syncing files once
        /// on the change from disconnected to connected.
        /// </summary>
        public void ConnectionEstablished(string server)
        {
            var isSyncSession = server == SyncServer;
       
            Logger.Log.Info(string.Format("Connection Established for server '{0}' (SyncServer='{1}')", server, SyncServer));
            lock (m_ServerConnections)
            {
                if (isSyncSession)
                {
                    // Refresh only when the server was known and marked down, so a first report or
                    // a repeated one does not trigger it.
                    if (!m_ServerConnections.ContainsKey(server) || m_ServerConnections[server])
                    {
                        isSyncSession = false;
                    }

                }
                m_ServerConnections[server] = true;
            }

            if (isSyncSession && m_UploadManager != null)
            {
                m_UploadManager.RefreshAllSyncingFiles();
            }
        }



        private string m_primaryServer;
        private string m_emailServer;
        private string m_userProfileFolder;
        private string m_userDataPath;
        private string m_dbPath;
        private string m_version;

        private bool _isDisposed = false;

        private IDownloadLauncherEx m_DownloadLauncher;
        private IDownloadManager m_DownloadManager;
        private IUploadManager m_UploadManager;
        private ISyncServerEx m_SyncServer;
        private IPDFWCFServer m_PDFWCFServer;
        private INotificationsWCFServer m_NotificationsWCFServer;
        private ISyncErrorHandler m_SyncErrorManager;
        private IFinishRegDialog m_FinishRegDialog;
        private ISystemTrayIconForm m_SystemTrayIconForm;

        #endregion

        /// <summary>
        /// Must stay ':', the separator BuildKey puts between server and email; a server with a
        /// port holds ':' too, which is why the key is split at the last one.
        /// </summary>
        public const char SplitterChar = ':';

        public const string REFRESH_TOKEN_SUFFIX = "-RT";

        public const string WD_PST_FILE_NAME = "DalmeDex.pst";
        public const string UPDATES_PATH = "Updates";

        /// <summary>
        /// Server error code that makes UpdateAllUsers drop a server's row and cookie.
        /// </summary>
        private const int DEVICE_NOT_FOUND = 200;
        /// <summary>
        /// With a limit of 1, the second socket exception inside the window starts the relaunch.
        /// </summary>
        private const int MaxAllowedSocketExceptions = 1;
        /// <summary>
        /// Length of the socket exception window in seconds.
        /// </summary>
        private const int MaxAllowedSocketExceptionsWindowDurationSeconds = 300;

        private const string SD_CHANNEL_PARAMETER = "-channel=";

        /// <summary>
        /// Servers below this version get AllowFlashCookies set during OAuth sign-in.
        /// </summary>
        private const string LAST_VERSION_WITH_COOCKES_AUTH = "5.0.0.0";
        /// <summary>
        /// Flag passed to InternetGetCookieEx so HttpOnly cookies are returned too.
        /// </summary>
        private const int InternetCookieHttponly = 0x00002000;
        #region IDisposable Members

        /// <summary>
        /// Idempotent; it only unsubscribes from power events, since sessions are not ended here.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;

            // While subscribed, the static event keeps this instance reachable, so the finalizer
            // cannot run before this unsubscribe.
            SystemEvents.PowerModeChanged -= OnPowerModeChanged;

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Calls the same Dispose, whose flag makes a second call do nothing.
        /// </summary>
        ~Sessions()
        {
            this.Dispose();
        }

        #endregion
    }
}
