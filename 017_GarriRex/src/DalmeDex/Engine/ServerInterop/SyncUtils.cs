/*
 * Manages the client's single sync account. It records which email, server and root folder are
 * active, starts the sync engine once, and moves the local sync folder and its database rows into
 * and out of a per-account archive under the user profile. SyncUtils is a process-wide singleton,
 * and Init must run before any archive, restore or annotation path is built, because those paths
 * hang off m_WdShadowPath. StartSync is the main entry: it tries to restore an archived folder,
 * moves an account on the production URL to a subdomain server when needed, makes the account
 * active and hands off to StartSyncInternal, whose m_Started flag stays set until RemoveSyncRoot
 * clears it. Archive and restore share m_ArchiveLock and build the same backup folder name, so a
 * folder archived for an account and server is found again by a later restore for that pair.
 */
using WELSAVO.HTTP.Communication.Exceptions;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using LeanManagedUtils;
using SQLiteDal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using GarriRex;
using GarriRex.Properties;
using GarriRex.Utils;
using ZetaLongPaths;

namespace DalmeDex.Engine.ServerInterop
{
    /// <summary>
    /// Holds no per-call state beyond the active sync user, the started flag and the lists built in
    /// Init and StartSyncInternal; callers reach it through Instance.
    /// </summary>
    public sealed class SyncUtils
    {
        /// <summary>
        /// Outcome of RestoreSyncFolder. StartSync treats anything but Success as a reason for a
        /// first-time download, so NoOriginalFolder (nothing archived for the account) and Error
        /// both lead to a fresh download.
        /// </summary>
        public enum RestoreSyncResult
        {
            Success,
            NoOriginalFolder,
            Error
        }

        /// <summary>
        /// Name of the hidden subfolder inside an archived sync folder that carries the exported
        /// Rooms, SYNC_DOCUMENT and SYNC_FOLDER rows. ArchiveSyncDB writes it, RestoreSyncDB reads
        /// and then deletes it, and the same name prefixes the temporary import folders in %TEMP%.
        /// </summary>
        private const string DB_BACKUP_FOLDER_NAME = "dbBackup";

        /// <summary>
        /// In-memory copy of the active account; null means no account is active.
        /// SetActiveSyncUserEx and InitActiveSyncUserFromDBByServer set it, ClearActiveSyncUser and
        /// RemoveSyncRoot clear it, and the GetActiveSyncUser* getters read it without a lock.
        /// </summary>
        private SyncUser m_activeSyncUser;
        /// <summary>
        /// Name of a system-wide event that WaitForHookAndRestartExplorer opens or creates. The
        /// wait only succeeds once some holder of the same name sets it.
        /// </summary>
        private const string m_HookReadyEvent = "WDStarterHookReady";
        /// <summary>
        /// 60 * 1000 ms = 60 seconds, the longest the hook wait blocks before giving up without
        /// restarting Explorer.
        /// </summary>
        private const int m_WaitForHookTimeout = 60 * 1000;
        /// <summary>
        /// Guards only the check-and-set of m_Started in StartSyncInternal, so two concurrent start
        /// calls cannot both start the server.
        /// </summary>
        private Object m_Lock = new Object();
        /// <summary>
        /// Wildcard patterns from the GlobalSyncIgnoreList setting, turned into anchored
        /// case-insensitive regexes by Init. IsFileSupported rejects any file name they match, on
        /// top of the per-policy lists.
        /// </summary>
        private List<Regex> m_GlobalBlackList = new List<Regex>();
        /// <summary>
        /// Set by the first StartSyncInternal call and reset only by RemoveSyncRoot. While it is
        /// true, further StartSyncInternal calls return at once.
        /// </summary>
        private bool m_Started;
        /// <summary>
        /// Created eagerly by the static initializer; the private constructor leaves all setup to
        /// Init.
        /// </summary>
        private static SyncUtils syncUtils = new SyncUtils();
        /// <summary>
        /// Empty until StartSyncInternal replaces it with the list returned by the sync session's
        /// GetImageTypes.
        /// </summary>
        private List<string> m_ImageTypes = new List<string>();
        /// <summary>
        /// Serializes ArchiveSyncFolder and RestoreSyncFolder, which both move the sync root and
        /// the archive folder. Each re-checks its source folder after taking the lock, because
        /// another thread may have moved it in the meantime.
        /// </summary>
        private Object m_ArchiveLock = new Object();
        // Define a second string to be used for folder archiving
        private string m_WdShadowPath;


        static public SyncUtils Instance
        {
            get { return syncUtils; }
        }

        private SyncUtils()
        {
        }

        public const string AnnotationFileSuffix = "annot";
        /// <summary>
        /// Per-account folder under the old annotations root, named &lt;server&gt;_&lt;email&gt;.
        /// When no account is active, the email SyncRoots stores for the current sync server is
        /// used instead, so the name can be built before SetActiveSyncUserEx runs. Example: server
        /// S and email E give &lt;OldAnnotationsFolder&gt;\S_E.
        /// </summary>
        public string OldCurrentUserAnnotationsFolder
        {
            get
            {
                string syncUser = Instance.GetActiveSyncUserEmail();
                string syncUserOrCurrent = string.IsNullOrEmpty(syncUser) ? SyncRoots.GetSyncUserEmailByServer(Sessions.Instance.SyncServer) : syncUser;
                return ZlpPathHelper.Combine(OldAnnotationsFolder, string.Format("{0}_{1}", Sessions.Instance.SyncServer, syncUserOrCurrent));
            }
        }

        /// <summary>
        /// Uses the same &lt;server&gt;_&lt;email&gt; naming as OldCurrentUserAnnotationsFolder,
        /// but under AnnotationsFolder. DeleteAnnotationsInRoom and DeleteAnnotationsFile add a
        /// room-id subfolder beneath it, and MigrateAnnotationsToWisp checks whether it exists.
        /// </summary>
        public string CurrentUserAnnotationsFolder
        {
            get
            {
                string syncUser = Instance.GetActiveSyncUserEmail();
                string syncUserOrCurrent = string.IsNullOrEmpty(syncUser) ? SyncRoots.GetSyncUserEmailByServer(Sessions.Instance.SyncServer) : syncUser;
                return ZlpPathHelper.Combine(AnnotationsFolder, string.Format("{0}_{1}", Sessions.Instance.SyncServer, syncUserOrCurrent));
            }
        }
        
        /// <summary>
        /// Turns a document id into a token that can be used as a file name. SHA-1 of its UTF-8
        /// bytes gives 20 bytes, and Base64 turns these into 28 characters ending in one '='. '/'
        /// is replaced by 'r' because '/' cannot appear in a Windows file name, while '+' and '='
        /// stay. The same id always yields the same name, which is how the annotation files of a
        /// document are found again.
        /// </summary>
        private string FileUUIDToHash(string fileUUID)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(fileUUID);
            byte[] hash = null;
            using (SHA1 sha1 = new SHA1CryptoServiceProvider())
            {
                hash = sha1.ComputeHash(bytes);
            }
            return Convert.ToBase64String(hash).Replace('/', 'r');
        }
        /// <summary>
        /// The result is the hash plus ".annot", for example &lt;28-character hash&gt;.annot.
        /// </summary>
        public string AnnotationsFileName(string fileUUID)
        {
            var fileNameNoExtension = FileUUIDToHash(fileUUID);
            return string.Format("{0}.{1}", fileNameNoExtension, AnnotationFileSuffix);
        }
        /// <summary>
        /// Both names share one hash, so the .annot file and the .pdf of a document are named alike
        /// and sit side by side. DeleteAnnotationsFile relies on this pair.
        /// </summary>
        public void AnnotationsFileNames(string fileUUID, out string annotationFileName, out string annotationProtectedPDF)
        {
            var fileNameNoExtension = FileUUIDToHash(fileUUID);

            annotationFileName = string.Format("{0}.{1}", fileNameNoExtension, AnnotationFileSuffix);
            annotationProtectedPDF = string.Format("{0}.{1}", fileNameNoExtension, "pdf");
        }


        /// <summary>
        /// Null until Init runs; Init is the only place that sets it or AnnotationsFolder.
        /// </summary>
        public string OldAnnotationsFolder { get; private set; }
        public string AnnotationsFolder { get; private set; }

        /// <summary>
        /// Must run before any archive, restore or annotation work. It fixes the archive root as
        /// &lt;UserProfileFolder&gt;\&lt;SyncFolderName&gt;Archive, places the two annotation roots
        /// beneath it and rebuilds the global black list. The setting is split on '|', so
        /// "*.tmp|*.bak" gives two patterns.
        /// </summary>
        public void Init()
        {
            m_WdShadowPath = Path.Combine(Sessions.Instance.UserProfileFolder, Resources.SyncFolderName + "Archive");
            AnnotationsFolder = ZlpPathHelper.Combine(m_WdShadowPath, "WispAnnotations");
            OldAnnotationsFolder = ZlpPathHelper.Combine(m_WdShadowPath, "Annotations");
            string[] list = Settings.Default.GlobalSyncIgnoreList.Split('|');
            m_GlobalBlackList = list.Select(wildcard => WildCardToRegex(wildcard)).ToList();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. The name must match at least
        /// one white-list regex, so an empty white list rejects everything. It must then match no
        /// policy black-list regex and no global one. Last, a file that exists on disk must not
        /// exceed policy.MaxSize bytes. Only the file name is matched, never the directory part,
        /// and a missing file passes the size test.
        /// </summary>
        public bool IsFileSupported(ISyncPolicy policy, string path, out BaseException policyError)
        {
            string fileName = Path.GetFileName(path);
            if (!policy.WhiteListRegexes.Any(rex => rex.IsMatch(fileName)))
            {
                Logger.Log.Debug("Could not match " + fileName + " with white list");
                policyError = new PolicyDoesNotMatchException();
                return false;
            }
            if (policy.BlackListRegexes.Any(rex => rex.IsMatch(fileName)))
            {
                Logger.Log.Debug("matched " + fileName + " with black list");
                policyError = new PolicyDoesNotMatchException();
                return false;
            }
            // Example: with the global pattern *.tmp, C:\docs\a.tmp is refused here, before its
            // size is read.
            if (m_GlobalBlackList.Any(rex => rex.IsMatch(fileName)))
            {
                Logger.Log.Debug("matched " + fileName + " with global black list");
                policyError = new PolicyDoesNotMatchException();
                return false;
            }
            var fileInfo = new FileInfo(path);
            // A length equal to MaxSize still passes; only a strictly larger file is refused. It
            // gets SizeOverTheLimitException instead of PolicyDoesNotMatchException, so callers
            // can tell the two reasons apart.
            if (fileInfo.Exists && fileInfo.Length > policy.MaxSize)
            {
                Logger.Log.Debug(fileName + " is bigger then max size for WS");
                policyError = new SizeOverTheLimitException();
                return false;
            }
            policyError = null;
            return true;
        }

        /// <summary>
        /// Blocks the calling thread for up to 60 seconds. The event is manual-reset and created
        /// unsignaled, and opening it by name attaches to an existing event of that name, so a
        /// signal set before the wait starts is still seen. On timeout Explorer is left running;
        /// otherwise it is restarted.
        /// </summary>
        private void WaitForHookAndRestartExplorer()
        {
            using (EventWaitHandle hookReadyEvent = new EventWaitHandle(false, EventResetMode.ManualReset, m_HookReadyEvent))
            {
                if (!hookReadyEvent.WaitOne(m_WaitForHookTimeout))
                {
                    Logger.Log.Warn("Timed out waiting for hook ready event");
                    return;
                }
            }
            Logger.Log.Debug("Hook ready event received - restarting explorer");
            RestartExplorer();
        }

        /// <summary>
        /// Restarts Explorer for the account that owns this process, looked up by the current
        /// process id.
        /// </summary>
        static private void RestartExplorer()
        {
            SysFolders.ExplorerRestart(SysFolders.GetProcessOwner(Process.GetCurrentProcess().Id));
        }

        /// <summary>
        /// Returns the cached user's email whenever one is active, without comparing its server to
        /// srv. Otherwise the user is reloaded from SyncRoots for srv, or for the current sync
        /// server when srv is null. An empty server or an incomplete SyncRoots entry yields null.
        /// Unlike GetActiveSyncUserEmail, this can fill m_activeSyncUser as a side effect.
        /// </summary>
        public string GetActiveSyncExists(string srv)
        {
            if (m_activeSyncUser != null)
            {
                return m_activeSyncUser.Email;
            }
            string syncRootFolder = srv == null ? Sessions.Instance.SyncServer : srv;
            if (string.IsNullOrEmpty(syncRootFolder))
            {
                return null;
            }
            InitActiveSyncUserFromDBByServer(syncRootFolder);
            if (m_activeSyncUser != null)
            {
                return m_activeSyncUser.Email;
            }
            return null;
        }

        /// <summary>
        /// This getter and the two below only read the cached user and never touch storage; each
        /// returns null when no account is active.
        /// </summary>
        public string GetActiveSyncUserEmail()
        {
            if (m_activeSyncUser != null)
            {
                return m_activeSyncUser.Email;
            }
            return null;
        }
        public string GetActiveSyncUserServer()
        {

            if (m_activeSyncUser != null)
            {
                return m_activeSyncUser.Server;
            }
            return null;
        }

        public string GetActiveSyncUserRootFolder()
        {
            if (m_activeSyncUser != null)
            {
                return m_activeSyncUser.SyncRoot;
            }
            return null;
        }

        /// <summary>
        /// True when no email is pending (PendingSyncEmail is null) or when the pending one equals
        /// Email, ignoring case. SetActiveSyncUserEx sets PendingSyncEmail back to null, after
        /// which every email counts as pending.
        /// </summary>
        public bool IsEmailPendingSync(string Email)
        {
            return Sessions.Instance.PendingSyncEmail == null || Sessions.Instance.PendingSyncEmail.Equals(Email, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Matches against the in-memory user only, ignoring case. A null active user or a null
        /// stored email gives false.
        /// </summary>
        public bool IsSyncUser(string Email)
        {
            if ((m_activeSyncUser != null) && m_activeSyncUser.Email != null && m_activeSyncUser.Email.Equals(Email, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares with the email SyncRoots holds for the current sync server using ==, so unlike
        /// IsSyncUser the match is case-sensitive. Any exception is logged and treated as not
        /// saved.
        /// </summary>
        public bool IsSavedSyncUser(string email)
        {
            try
            {
                using (new DAL(Sessions.Instance.DatabasePath))
                {
                    string savedSyncUser = SyncRoots.GetSyncUserEmailByServer(Sessions.Instance.SyncServer);
                    if (savedSyncUser == null)
                        return false;
                    return email == savedSyncUser;

                }
            }
            catch (Exception ee)
            {
                Logger.Log.ErrorException("Inside IsSavedSyncUser. Exception thrown !", ee);
                return false;
            }
        }
        
        /// <summary>
        /// Deletes the old per-account annotations folder, then the old annotations root if that
        /// leaves it empty; no annotations are copied across. If the new per-account folder does
        /// not exist yet, annotation dates are reset in the Rooms and SyncDocs data. Each part has
        /// its own try block, so a failed delete still lets the reset run, and neither failure
        /// reaches the caller.
        /// </summary>
        private void MigrateAnnotationsToWisp()
        {
            string oldFolder = OldCurrentUserAnnotationsFolder;
            // No old folder means nothing to migrate, and the date reset below is skipped as well.
            if (!ZlpIOHelper.DirectoryExists(oldFolder))
            {
                Logger.Log.Debug("Found no old annotations folder, aborting migration");
                return;
            }
            Logger.Log.Info("Old annotations folder discovered - beginning migration");
            try
            {
                ZlpIOHelper.DeleteDirectory(oldFolder, true);
                if (ZlpIOHelper.IsDirectoryEmpty(OldAnnotationsFolder))
                {
                    ZlpIOHelper.DeleteDirectory(OldAnnotationsFolder, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("Failed to remove old annotations folder", ex);
            }
            try
            {
                if (!Directory.Exists(CurrentUserAnnotationsFolder))
                {
                    using (DAL syncDal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        syncDal.Rooms.ResetAnnotatedRoomDates();
                        syncDal.SyncDocs.ResetAnnotationsDates();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to reset the database during annotations migration", ex);
            }
        }

        /// <summary>
        /// The order is: restore an archived folder, move a production-URL account to a subdomain
        /// server if needed, make the account active, then start the engine. isAlreadySyncUser
        /// skips SetActiveSyncUserEx for callers whose SyncRoots entry is already in place. The
        /// method may return early, hand the rest to a migration thread that calls StartSync again,
        /// or finish the start itself.
        /// </summary>
        public void StartSync(string email, string server, bool isAlreadySyncUser = false, bool restoreSyncFolder = true, bool showPrompt = false, ISwitchForm switchForm = null)
        {
            
            // After this line restoreSyncFolder means that no archived folder was restored: it is
            // false only when RestoreSyncFolder returned Success, and it reaches StartSyncInternal
            // as firstTimeDownload. A caller passing false skips the restore and also the
            // first-time download.
            if (restoreSyncFolder)
                restoreSyncFolder = !RestoreSyncFolder(email).Equals(RestoreSyncResult.Success);

            //Check if MIGRATION is need !
            if (!string.IsNullOrEmpty(server) && server.Equals(Sessions.PRODUCTION_SERVER_URL, StringComparison.InvariantCultureIgnoreCase))
            {
                ApiSession apiSession;
                // Reuses an existing session for the account. If there is none, a device-id login
                // is tried; on failure the switch form, when given, shows its failure message and
                // the whole start is abandoned.
                Sessions.Instance.GetSession(email, Sessions.PRODUCTION_SERVER_URL, out apiSession);
                if (apiSession == null)
                {
                    LoginResult result = Sessions.Instance.StartSessionWithDeviceId(email, Sessions.PRODUCTION_SERVER_URL);
                    if (result == LoginResult.Success)
                        Sessions.Instance.GetSession(email, Sessions.PRODUCTION_SERVER_URL, out apiSession);
                    else
                    {
                        if(switchForm != null)
                           switchForm.ShowSwitchFailureMessage();
                        Logger.Log.Error("Failed to retrieve user sync session while performing migration");
                        return;
                    }
                }
                List<string> subdomains = apiSession.GetAvailableSubdomainsList();
                string deviceId = apiSession.UserPlan.DeviceID;

                // Migration needs both a non-empty subdomain list and a device id from the user
                // plan; otherwise the method returns without starting sync.
                if (subdomains != null && subdomains.Count > 0 && !string.IsNullOrEmpty(deviceId))
                {
                    string selectedSubdomain = string.Empty;
                    // The production server row and registrations are deleted before any room or
                    // folder is moved, so they are gone even if a later step throws.
                    RemoveProductionServerAndRegistration(email); // Do not allow DalmeDex Save and any sync operation to be run

                    // True means the user must pick a subdomain on a separate thread; it is
                    // cleared whenever the target can be chosen without asking.
                    bool displayMigrationProgressbar = true;
                    try
                    {
                        // There are four cases. With several subdomains and synced rooms spread
                        // over more than one of them, the sync folder is split per subdomain and
                        // the user is asked. With several subdomains and all rooms on one, that
                        // one is picked silently. With several subdomains and no synced rooms, the
                        // user is asked. A single subdomain is used directly. Example: subdomains
                        // a and b, with three synced rooms all on a, select a without a prompt.
                        if (subdomains.Count > 1)
                        {
                            List<ProductionSubdomainMigrationRoomInfo> syncedRooms = GetSyncedWorkspacesForSubdomainMigration(apiSession);
                            // Room rows get their subdomain server before any folder is moved.
                            UpdateSyncedRoomsServerName(syncedRooms); //update agains migration failure
                            if (syncedRooms.Count > 0)
                            {
                                var lookupRoomNamesBySubdomain = syncedRooms.ToLookup(o => o.Subdomain, o => o);
                                // With rooms on several subdomains, each subdomain's workspaces go
                                // into their own archive folder and the device is registered on
                                // every one of those servers. The running room sync is then shut
                                // down before the user picks one.
                                if (lookupRoomNamesBySubdomain.Count > 1) //More than one room subdomain value
                                {
                                    SeparateCurrentSyncUserFolder(lookupRoomNamesBySubdomain);
                                    foreach (var roomSubDomain in lookupRoomNamesBySubdomain)
                                    {
                                        string subdomainServer = roomSubDomain.Key + "." + Sessions.PRODUCTION_SERVER_DOMAIN;
                                        RegisterUserWithDeviceId(email, deviceId, subdomainServer);
                                    }
                                    using (DAL syncDal = new DAL(Sessions.Instance.DatabasePath))
                                    {
                                        Sessions.Instance.ShutDownSync(syncDal); //Shut down "VisibleSet" room sync
                                    }
                                }
                                else
                                {
                                    selectedSubdomain = lookupRoomNamesBySubdomain.First().Key;
                                    displayMigrationProgressbar = false;
                                }
                            }
                        }
                        else if (subdomains.Count == 1)
                        {
                            selectedSubdomain = subdomains[0];
                            displayMigrationProgressbar = false;
                        }
                        else
                        {
                            // The finally below still removes the production session when this
                            // throws.
                            throw new Exception("No subdomains available");
                        }
                    }
                    finally
                    {
                        // Runs on every way out of the try, including a throw, so the
                        // production-URL session for this account is dropped in all branches.
                        Sessions.Instance.Remove(email, Sessions.PRODUCTION_SERVER_URL);
                    }
                    if (displayMigrationProgressbar)
                    {
                        // Raised before the thread starts and lowered by the thread on both its
                        // normal and its exception paths.
                        Sessions.Instance.IsSyncUserMigrationInProgress = true;
                        // The selection dialog and the follow-up StartSync run on this new thread,
                        // so the current call returns at once. The recursive StartSync gets the
                        // chosen subdomain server in place of the production URL and restores the
                        // folder archived for it (restoreSyncFolder is true). It skips
                        // SetActiveSyncUserEx only when MigrateUserToServer carried an existing
                        // sync root over to the new server.
                        Thread migrationThread = new Thread(() =>
                        {
                            try
                            {
                                selectedSubdomain = Sessions.Instance.SystemTrayIconForm.DisplaySubdomainSelection(subdomains);
                                if (!string.IsNullOrEmpty(selectedSubdomain))
                                {
                                    server = selectedSubdomain + "." + Sessions.PRODUCTION_SERVER_DOMAIN;
                                    bool onlyServerChanged = MigrateUserToServer(email, server, deviceId);
                                    Instance.StartSync(email, server, onlyServerChanged, true, showPrompt, switchForm);
                                }
                                else
                                {
                                    Logger.Log.Error("SelectedSubdomain cannot be null or empty. Aborting migration.");
                                }                             
                                // The flag is cleared on the normal path here and in the catch
                                // if the thread throws.
                                Sessions.Instance.IsSyncUserMigrationInProgress = false;
                                return;
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.ErrorException("Exception caught while migrating user - subdomain selection.", ex);
                                Sessions.Instance.IsSyncUserMigrationInProgress = false;
                            }
                        });
                        migrationThread.Start();

                        return;
                    }
                    else
                    {
                        // Silent path: the account moves to the one known subdomain and is treated
                        // as already set up, so the start step below skips SetActiveSyncUserEx.
                        server = selectedSubdomain + "." + Sessions.PRODUCTION_SERVER_DOMAIN;
                        MigrateUserToServer(email, server, deviceId);
                        isAlreadySyncUser = true;
                    }
                }
                else
                {
                    // No subdomains or no device id: nothing is started.
                    return;
                }
            }

            //Start sync
            if (!isAlreadySyncUser)
            {
                if (SetActiveSyncUserEx(email, server, null))
                {
                    MigrateAnnotationsToWisp();
                    Sessions.Instance.DownloadManager.UpdateRoomsIcons(); // Update room icon for first time to ensure the room icon is correct after migration.
                    StartSyncInternal(restoreSyncFolder, showPrompt, switchForm);
                }
            }
            else // Sync is alredy set after 'SetActiveSyncUserEx', just call the inner sync function
            {
                MigrateAnnotationsToWisp();
                Sessions.Instance.DownloadManager.UpdateRoomsIcons(); // Update room icon for first time to ensure the room icon is correct after migration.
                StartSyncInternal(restoreSyncFolder, showPrompt, switchForm);
            }
        }

        /// <summary>
        /// Moves stored state from the production URL to server. The EmailServer setting and all
        /// room rows are switched, and the sync root, if one exists, is deleted and re-added under
        /// the new server with the same folder and email. The device is registered on the new
        /// server unless the email is already registered there, and the production session is
        /// dropped. Returns true only when a sync root was carried over; StartSync uses this as
        /// isAlreadySyncUser.
        /// </summary>
        private static bool MigrateUserToServer(string email, string server, string deviceId)
        {
            bool isRegisteredEmailServer = false;
            bool onlyServerChanged = false;
            using (DAL syncDal = new DAL(Sessions.Instance.DatabasePath))
            {
                // set email server in sys table
                syncDal.Settings.SetSysParam("EmailServer", server);

                // update entries in room table from old server to new server
                syncDal.Rooms.UpdateServerNameForAllRoomsByServer(Sessions.PRODUCTION_SERVER_URL, server);

                // If the registered mail is already set, update the servers table and start sync
                isRegisteredEmailServer = syncDal.Registrations.IsEmailRegistered(email, server);
            }

            //update sync folder if needed
            string syncRootFolder = SyncRoots.GetSyncRootFolderByServer(Sessions.PRODUCTION_SERVER_URL);
            // Re-adding the root keeps the local folder where it is; only the server the entry is
            // stored under changes.
            if (!string.IsNullOrEmpty(syncRootFolder))
            {
                SyncRoots.DeleteSyncRoot(Sessions.PRODUCTION_SERVER_URL);
                SyncRoots.AddSyncRoot(server, email, syncRootFolder);
                onlyServerChanged = true;
            }
            if (!isRegisteredEmailServer)
            {
                //Register the user
                RegisterUserWithDeviceId(email, deviceId, server);
            }
            //remove production ApiSession
            Sessions.Instance.Remove(Sessions.PRODUCTION_SERVER_URL, email);

            // Set email server as the current email server
            // will cause a new api session to be created under the new server (if it doesn't exist yet), and synced under it
            Sessions.Instance.EmailServer = server;

            return onlyServerChanged;
        }

        /// <summary>
        /// Deletes the production server row and two registrations against the production URL: one
        /// for the given email, and one whose email field is the production domain itself.
        /// </summary>
        public static void RemoveProductionServerAndRegistration(string email)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                // remove production server from servers table
                dal.Servers.RemoveServer(Sessions.PRODUCTION_SERVER_URL);

                // Delete the registered email with the production server
                dal.Registrations.DeleteRegisteredMail(email, Sessions.PRODUCTION_SERVER_URL);
                dal.Registrations.DeleteRegisteredMail(Sessions.PRODUCTION_SERVER_DOMAIN, Sessions.PRODUCTION_SERVER_URL);
            }
        }

        /// <summary>
        /// Writes &lt;subdomain&gt;.&lt;PRODUCTION_SERVER_DOMAIN&gt; as the server of each listed
        /// room, one update per room, inside a single DAL scope. Example: a room with subdomain eu
        /// gets "eu." followed by the domain.
        /// </summary>
        private static void UpdateSyncedRoomsServerName(List<ProductionSubdomainMigrationRoomInfo> syncedRooms)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                foreach (ProductionSubdomainMigrationRoomInfo roomInfo in syncedRooms)
                {
                    dal.Rooms.UpdateServerNameByRoomId(roomInfo.Id, roomInfo.Subdomain + "." + Sessions.PRODUCTION_SERVER_DOMAIN);
                }
            }
        }

        /// <summary>
        /// Entry for an account switch. It turns the first-time-download prompt on and logs any
        /// failure instead of throwing it back to the switch form's caller.
        /// </summary>
        public void StartSyncSwitchedAccount(string email, string server, ISwitchForm switchForm)
        {
            try
            {
                StartSync(email, server, showPrompt: true, switchForm: switchForm);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed StartSyncSwitchedAccount", ex);
            }
        }

        /// <summary>
        /// Runs StartSync on a new thread and returns at once; exceptions are logged on that
        /// thread. A new Thread is a foreground thread by default, so it keeps the process alive
        /// until StartSync finishes.
        /// </summary>
        public void StartSyncThread(string email, string server)
        {
            Thread th = new Thread(delegate()
            {
                try
                {
                    StartSync(email, server);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed StartSync", ex);
                }
            });
            Logger.Log.Debug("Calling StartSync in new thread: " + th.ManagedThreadId);
            th.Start();
        }

        /// <summary>
        /// Makes an account the single sync user. A null Server defaults to the current sync
        /// server, and a null RootFolder to &lt;UserProfileFolder&gt;\&lt;SyncFolderName&gt;. It
        /// returns false when time tampering is detected or SyncRoots already holds a user, so only
        /// one account can be active. Storage errors are logged and rethrown.
        /// </summary>
        public bool SetActiveSyncUserEx(string Email, string Server, string RootFolder)
        {
            Logger.Log.Debug("Entering SetActiveSyncUserEx(). Email=[" + Email + "] Server=[" + Server + "] RootFolder=[" + RootFolder + "]");
            if (TimeTamperingUtils.Instance.TimeTamperingDetected)
            {
                Logger.Log.Error("Exiting function HandleUploadError due to Time Tampering");
                return false;
            }
            Server = Server == null ? Sessions.Instance.SyncServer : Server;
            RootFolder = RootFolder == null ? Path.Combine(Sessions.Instance.UserProfileFolder, Resources.SyncFolderName) : RootFolder;

            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    // Creates the Rooms table and the SyncRoots store if they are missing, before
                    // the SyncInitialized check reads them.
                    CreateSyncTables(dal);
                    if (SyncRoots.SyncInitialized())
                    {
                        Logger.Log.Error("Inside SetActiveSyncUserEx. SyncRoots already contains sync user !");
                        return false;
                    }

                    if (!SyncRoots.AddSyncRoot(Server, Email, RootFolder))
                    {
                        Logger.Log.Error("Inside SetActiveSyncUserEx. Add to table SyncRoots failed !");
                        return false;
                    }
                    // In this method the in-memory user is set only after the SyncRoots entry was
                    // added, so memory does not show a user that storage lacks.
                    m_activeSyncUser = new SyncUser();
                    m_activeSyncUser.Email = Email;
                    m_activeSyncUser.Server = Server;
                    m_activeSyncUser.SyncRoot = RootFolder;

                    Sessions.Instance.PendingSyncEmail = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Inside SetActiveSyncUserEx. Exception thrown !", ex);
                throw;
            }
        }

        /// <summary>
        /// Clears memory only; the SyncRoots entry stays, so GetActiveSyncExists can load the user
        /// again.
        /// </summary>
        public void ClearActiveSyncUser()
        {
            m_activeSyncUser = null;

        }

        /// <summary>
        /// Deletes files named &lt;namespace of t&gt;_*.dll from the temp folder. Each failed
        /// delete is logged and the remaining files are still tried.
        /// </summary>
        public void ClearShellExtDllTempFiles(Type t)
        {
            string dirName = Path.GetTempPath();
            string pattren = t.Namespace + "_*.dll";
            string[] files = Directory.GetFiles(dirName, pattren);
            foreach (string fileName in files)
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Inside ClearShellExtDllTempFiles. Failed deleting file " + fileName  + ".", ex);
                }
            }
        }

        /// <summary>
        /// Deletes the SyncRoots entry for the current sync server. The finally clears the
        /// in-memory user and m_Started whether or not that delete worked, so a later
        /// StartSyncInternal can start the engine again.
        /// </summary>
        public void RemoveSyncRoot()
        {
            try
            {
                SyncRoots.DeleteSyncRoot(Sessions.Instance.SyncServer);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed To remove sync root from the registry", ex);
            }
            finally
            {
                ClearActiveSyncUser();
                m_Started = false;
            }
        }
        /// <summary>
        /// Creates a personal workspace with the default name only when none of the user's rooms
        /// carries PersonalWorkspaceFlag. Any failure, including a null session, is logged and
        /// swallowed.
        /// </summary>
        public void CreatePersonalWSIfRequired(ApiSession syncSession)
        {
            try
            {
                if (!syncSession.SignInManager.UserRooms.Any(x => x.PersonalWorkspaceFlag))
                {
                    syncSession.CreatePersonalWS(Resources.PersonalWSDefaultName, string.Empty);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to create personal WS", ex);
            }
        }

        /// <summary>
        /// Moves &lt;UserProfileFolder&gt;\&lt;SyncFolderName&gt; to &lt;archive
        /// root&gt;\&lt;session key with ':' as '_'&gt;. It then strips folder icons from the
        /// direct subfolders and exports the sync tables into a hidden dbBackup folder inside the
        /// archive. A missing sync folder counts as success; only an exception returns false. When
        /// no account is active, the user name falls back to the SyncRoots email for the current
        /// server.
        /// </summary>
        public bool ArchiveSyncFolder()
        {
            string syncRootFolder = null;
            string backupFolder = null;
            string syncUser = GetActiveSyncUserEmail();
            string syncUserOrCurrent = string.IsNullOrEmpty(syncUser) ? SyncRoots.GetSyncUserEmailByServer(Sessions.Instance.SyncServer) : syncUser;
            Logger.Log.Debug("Archiving the sync folder");
            try
            {
                syncRootFolder = Path.Combine(Sessions.Instance.UserProfileFolder, Resources.SyncFolderName);

                // Checked once without the lock for the common case, and again under it, because
                // another thread may archive the folder in between.
                if (!Directory.Exists(syncRootFolder))
                {
                    Logger.Log.Error("Can't copy DalmeDex - syncRootFolder does not exist: " + syncRootFolder + ". skipping move/archive attempt.");
                    return true;
                }

                lock (m_ArchiveLock)
                {                    

                    if (!Directory.Exists(syncRootFolder))
                    {
                        Logger.Log.Debug("Folder " + syncRootFolder + " already moved. skipping move/archive attempt.");
                        return true;
                    }
                    // The server part is its session key's host[:port] (no scheme), ':' made '_' so
                    // that the name is a valid folder name; restore and the backup check name it alike.
                    backupFolder = Path.Combine(VerifyDalmeDexArchiveDirectoryExists(), Sessions.BuildKey(Sessions.Instance.SyncServer, syncUserOrCurrent).Replace(':', '_'));

                    DirectoryInfo dirInfo;
                    // Deletes any older archive under the same name so the move has a free target.
                    // If that delete fails, the error is logged and the move below is still
                    // attempted.
                    if (!SetupDirectoryArchiveFolder(Sessions.Instance.SyncServer, syncUserOrCurrent, out dirInfo))
                    {
                        Logger.Log.Error("Can not move " + syncRootFolder + " to " + backupFolder);
                    }

                    Logger.Log.Debug(string.Format("Moving folder {0} to {1}", syncRootFolder, backupFolder));
                    ZlpIOHelper.MoveDirectory(syncRootFolder, backupFolder);
                    dirInfo.Refresh(); // Need this to enumerate the subfolders - C# being C# that information won't be updated otherwise.
                    RemoveFolderIconsInSubdirectories(dirInfo);
                    // The table export lands inside the folder that was just moved, so
                    // RestoreSyncFolder finds the folder and its rows together.
                    ArchiveSyncDB(backupFolder);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to move folder {0} to {1}", syncRootFolder, backupFolder), ex);
                return false;
            }
            Logger.Log.Debug("Archived the sync folder and db");
            return true;
        }

        /// <summary>
        /// Handles direct children only; deeper folders keep their icons.
        /// </summary>
        private static void RemoveFolderIconsInSubdirectories(DirectoryInfo dir)
        {
            foreach (DirectoryInfo childDir in dir.GetDirectories())
            {
                FileSysUtils.RemoveFolderIcon(childDir.FullName);
            }
        }

        //Get a directory information for arhive folder melted win server and calling user name
        //if exists, delete it !
        //return dirs which are ready to be arched
        private bool SetupDirectoryArchiveFolder(string server, string syncUser, out DirectoryInfo dir)
        {
            // The archive name must match the one that ArchiveSyncFolder, RestoreSyncFolder and
            // CheckSyncBackupFolderExists build: archive root plus BuildKey(server, user), with
            // ':' replaced by '_'. An existing folder of that name is made writable recursively
            // and deleted; false means it could not be removed. The returned DirectoryInfo is set
            // even when false is returned.
            string folderName = Path.Combine(m_WdShadowPath, Sessions.BuildKey(server, syncUser).Replace(':', '_'));

            dir = new DirectoryInfo(folderName);
            if (dir.Exists)
            {
                Logger.Log.Error("Can't copy DalmeDex - destination folder exists: " + folderName + ". Trying to delete it.");
                try
                {
                    FileSysUtils.SetAttributesNormalRecursive(dir.FullName);
                    ZlpIOHelper.DeleteDirectory(dir.FullName, recursive: true);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException(string.Format("Failed to delete folder {0}", folderName), ex);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Creates the archive root on first use and returns its path.
        /// </summary>
        private string VerifyDalmeDexArchiveDirectoryExists()
        {
            if (!Directory.Exists(m_WdShadowPath))
            {
                Directory.CreateDirectory(m_WdShadowPath);
            }
            return m_WdShadowPath;
        }

        /// <summary>
        /// True when an archive exists for syncUser on the current sync server, under the same name
        /// ArchiveSyncFolder uses.
        /// </summary>
        public bool CheckSyncBackupFolderExists(string syncUser)
        {
            return Directory.Exists(Path.Combine(m_WdShadowPath, Sessions.BuildKey(Sessions.Instance.SyncServer, syncUser).Replace(':', '_')));
        }

        /// <summary>
        /// Reverses ArchiveSyncFolder. No archive gives NoOriginalFolder, and any exception gives
        /// Error. Inside the lock the database rows are imported first, which also deletes the
        /// archive's dbBackup folder. Any existing sync folder is then made writable and deleted,
        /// and the archive is moved into its place. Success is also returned when another thread
        /// already restored the folder.
        /// </summary>
        public RestoreSyncResult RestoreSyncFolder(string syncUser)
        {
            string syncFolder = null;
            string backupFolder = null;
            RestoreSyncResult result = RestoreSyncResult.Success;
            try
            {
                syncFolder = Path.Combine(Sessions.Instance.UserProfileFolder, Resources.SyncFolderName);
                backupFolder = Path.Combine(m_WdShadowPath, Sessions.BuildKey(Sessions.Instance.SyncServer, syncUser).Replace(':', '_'));
                if (Directory.Exists(backupFolder))
                {
                    lock (m_ArchiveLock)
                    {
                        if (!Directory.Exists(backupFolder))
                        {
                            Logger.Log.Debug("Folder already restored by another thread");
                            return RestoreSyncResult.Success;
                        }
                        // Must come before the move: RestoreSyncDB reads dbBackup under
                        // backupFolder, and that path no longer exists once the folder has moved.
                        RestoreSyncDB(backupFolder);
                        if (Directory.Exists(syncFolder))
                        {
                            DirectoryInfo dirInfo = new DirectoryInfo(syncFolder);
                            Logger.Log.Error(string.Format("Folder {0} exists. Deleting it and copying the shadow folder", syncFolder));
                            FileSysUtils.SetAttributesNormalRecursive(dirInfo.FullName);
                            dirInfo.Delete(true);
                        }
                        Logger.Log.Debug(string.Format("Moving folder {0} to {1}", backupFolder, syncFolder));
                        ZlpIOHelper.MoveDirectory(backupFolder, syncFolder);
                    }
                }
                else
                {
                    result = RestoreSyncResult.NoOriginalFolder;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to move folder {0} to {1}", backupFolder, syncFolder), ex);
                result = RestoreSyncResult.Error;
            }
            return result;
        }
        public List<string> ImageTypes { get { return m_ImageTypes; } }

        /// <summary>
        /// Exports the Rooms, SYNC_DOCUMENT and SYNC_FOLDER tables through DAL.BackUp and moves
        /// each returned file into &lt;destFolder&gt;\dbBackup. The hidden folder is created only
        /// when there is at least one file; with none the loop does nothing.
        /// </summary>
        private static void ArchiveSyncDB(string destFolder)
        {
            Logger.Log.Debug("About to archive the sync db");
            List<string> files = null;
            DirectoryInfo tempDbDirInfo = null;
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                files = dal.BackUp(new[] { "Rooms", "SYNC_DOCUMENT", "SYNC_FOLDER" });
            }
            if (files.Count > 0)
            {
                tempDbDirInfo = CreateDbBackupDirectory(destFolder);
            }
            foreach (string srcFile in files)
            {
                File.Move(srcFile, Path.Combine(tempDbDirInfo.FullName, Path.GetFileName(srcFile)));
            }
            Logger.Log.Debug("Archived the sync db");
        }

        private static DirectoryInfo CreateDbBackupDirectory(string destFolder)
        {
            // CreateDirectory also returns a folder that already exists, so repeated calls are
            // harmless. The Hidden flag is added to the attributes the folder already has.
            DirectoryInfo tempDbDirInfo = Directory.CreateDirectory(Path.Combine(destFolder, DB_BACKUP_FOLDER_NAME));
            tempDbDirInfo.Attributes |= FileAttributes.Hidden;
            return tempDbDirInfo;
        }

        /// <summary>
        /// Splits the sync root per subdomain during a migration. For each subdomain it prepares an
        /// archive named for &lt;subdomain&gt;.&lt;domain&gt; and the active user, and moves that
        /// subdomain's workspace folders there by room name. It then strips their folder icons and
        /// backs up those rooms' rows into the archive's hidden dbBackup folder. A failed move of
        /// one workspace is logged and the others still move. If the archive name cannot be freed,
        /// the whole subdomain is skipped with a log entry.
        /// </summary>
        private void SeparateCurrentSyncUserFolder(ILookup<string, ProductionSubdomainMigrationRoomInfo> lookupRoomNamesBySubdomain)
        {
            VerifyDalmeDexArchiveDirectoryExists();

            string syncUser = GetActiveSyncUserEmail();

            foreach (var roomInfo in lookupRoomNamesBySubdomain)
            {
                DirectoryInfo destsdf;
                string subdomainServer = roomInfo.Key + "." + Sessions.PRODUCTION_SERVER_DOMAIN;

                if (SetupDirectoryArchiveFolder(subdomainServer, syncUser, out destsdf))
                {
                    destsdf.Create();
                    foreach (var workspace in roomInfo)
                    {
                        string srcFolderName = string.Empty;
                        try
                        {
                            srcFolderName = Path.Combine(Path.Combine(Sessions.Instance.UserProfileFolder, Resources.SyncFolderName), workspace.Name);
                            Directory.Move(srcFolderName, Path.Combine(destsdf.FullName, workspace.Name));
                        }
                        catch(Exception ex)
                        {
                            Logger.Log.ErrorException(string.Format("Subdomain sepeartion procedure couldn't move {0} to {1}", srcFolderName, destsdf.FullName), ex);
                        }
                    }
                    RemoveFolderIconsInSubdirectories(destsdf);
                    // Collects the room ids of this subdomain's workspaces for the backup call
                    // below.
                    string[] rooms = Array.ConvertAll(roomInfo.ToArray(), i => i.Id);
                    using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        dal.BackUp(rooms, CreateDbBackupDirectory(destsdf.FullName).FullName);
                    }
                }
                else
                {
                    Logger.Log.Error("Couldn't seperate workspaces for subdomain [{0}] user [{1}] folder in archive", subdomainServer, syncUser);
                }
            }
        }

        /// <summary>
        /// Builds the migration room list from every workspace row: ROOM_ID as text, ROOM_NAME, and
        /// the subdomain the production session reports for that id. Rooms with no subdomain are
        /// dropped. A null session yields an empty list, which StartSync treats as no synced rooms,
        /// so the user is asked.
        /// </summary>
        private static List<ProductionSubdomainMigrationRoomInfo> GetSyncedWorkspacesForSubdomainMigration(ApiSession prodSession)
        {
            var lookupRoomNamesBySubdomain = new List<ProductionSubdomainMigrationRoomInfo>();

            if (prodSession != null)
            {
                DataTable workspaceTable;
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    workspaceTable = dal.Rooms.GetAllWorkspaces();
                }

                foreach (DataRow workspaceRow in workspaceTable.Rows)
                {
                    var roomInfo = new ProductionSubdomainMigrationRoomInfo();
                    roomInfo.Id = workspaceRow["ROOM_ID"].ToString();
                    roomInfo.Name = (workspaceRow["ROOM_NAME"] as string);

                    roomInfo.Subdomain = prodSession.GetRoomSubdomain(roomInfo.Id);
                    if (!string.IsNullOrEmpty(roomInfo.Subdomain))
                    {
                        lookupRoomNamesBySubdomain.Add(roomInfo);
                    }
                }
            }
            return lookupRoomNamesBySubdomain;
        }

        /// <summary>
        /// Removes every %TEMP% folder whose name starts with the prefix. A folder that cannot be
        /// deleted is logged at debug level and skipped.
        /// </summary>
        private static void DeleteOldTempDbBackupDirs(string tempFolder, string dirPatternPrefix)
        {
            foreach (string dir in Directory.GetDirectories(tempFolder, dirPatternPrefix + "*"))
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch (Exception ex)
                {
                    Logger.Log.DebugException(string.Format("Failed removing folder '{0}'.", dir), ex);
                }
            }
        }

        /// <summary>
        /// Imports archived rows in two stages so that rows from an older schema can be upgraded.
        /// The .sql files in dbBackup are loaded into a fresh temporary database under %TEMP%, and
        /// upgrade scripts run on it. Its three tables are then exported again, and the resulting
        /// .sql files in the temp folder are run against the live database. The archive's dbBackup
        /// folder and the temp folder are deleted afterwards, with failures only logged. An archive
        /// without dbBackup is left alone.
        /// </summary>
        private static void RestoreSyncDB(string sourceFolder)
        {
            DirectoryInfo tempDbDirInfo = new DirectoryInfo(Path.Combine(sourceFolder, DB_BACKUP_FOLDER_NAME));
            if (tempDbDirInfo.Exists)
            {
                string dbPath = Sessions.Instance.DatabasePath;

                //Create new folder for source DB in the TEMP folder
                string tempFolder = Path.GetTempPath();
                string dirPatternPrefix = DB_BACKUP_FOLDER_NAME + '_';
                // The name is dbBackup_ plus an upper-case GUID in braces, such as
                // dbBackup_{XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}. Only when this folder has to be
                // created are older dbBackup_* leftovers removed first.
                string tempDbPath = Path.Combine(tempFolder, dirPatternPrefix + Guid.NewGuid().ToString("B").ToUpper());
                DirectoryInfo tempDbDir = null;
                if (Directory.Exists(tempDbPath))
                {
                    tempDbDir = new DirectoryInfo(tempDbPath);
                }
                else
                {
                    DeleteOldTempDbBackupDirs(tempFolder, dirPatternPrefix);
                    tempDbDir = Directory.CreateDirectory(tempDbPath);
                }

                //Set the directory as hidden
                tempDbDir.Attributes |= FileAttributes.Hidden;

                using (DAL tempDal = new DAL(Path.Combine(tempDbPath, Sessions.DB_FILENAME)))
                {
                    RestoreSyncDBToDal(tempDbDirInfo, tempDal);

                    //In case DB at source folder is older than current version -> Upgrade db
                    try
                    {
                        // Upgrade failures are only logged, so the export below runs on whatever
                        // schema the temporary database has.
                        tempDal.RunUpgradeScripts(true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.DebugException("Failed running some of upgrade scripts on tempDal.", ex);
                    }

                    // The import below reads Rooms, SYNC_FOLDER and SYNC_DOCUMENT .sql files from
                    // tempDbDir, the folder that holds this temporary database.
                    tempDal.BackUp(new[] { "Rooms", "SYNC_DOCUMENT", "SYNC_FOLDER" });
                }

                //Import the data into the destination database
                using (DAL syncDal = new DAL(dbPath, true /*isSync*/))
                {
                    // The live database is opened with the isSync flag for this import.
                    RestoreSyncDBToDal(tempDbDir, syncDal);
                }

                //Delete temp folders
                try
                {
                    tempDbDirInfo.Delete(true);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to delete dbBackup folder", ex);
                }
                try
                {
                    tempDbDir.Delete(true);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to delete tempDbPath folder", ex);
                }
            }
        }

        /// <summary>
        /// Runs Rooms.sql, SYNC_FOLDER.sql and SYNC_DOCUMENT.sql from the folder, in that order. A
        /// missing file is skipped.
        /// </summary>
        private static void RestoreSyncDBToDal(DirectoryInfo dbBackupDir, DAL dal)
        {
            try
            {
                var tables = new String[] { "Rooms", "SYNC_FOLDER", "SYNC_DOCUMENT" };
                foreach (var table in tables)
                {
                    var backupFile = Path.Combine(dbBackupDir.FullName, table + ".sql");
                    if (File.Exists(backupFile))
                    {
                        var statements = File.ReadAllLines(backupFile);
                        foreach (var statement in statements)
                        {
                            // Each line of a .sql file runs as one statement; the first failure
                            // stops the import, and it is logged and rethrown.
                            dal.RunNonQuery(statement);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to import DB", ex);
                throw;
            }
        }

        /// <summary>
        /// Creates the Rooms table, keyed by (SERVER, ROOM_ID), if it is absent, and then the
        /// SyncRoots store. IF NOT EXISTS makes repeat calls harmless. Either failure is logged and
        /// rethrown, so SetActiveSyncUserEx stops before it touches SyncRoots.
        /// </summary>
        private void CreateSyncTables(DAL target)
        {
            try
            {
                string createRoomsTableSql = "CREATE TABLE IF NOT EXISTS \"main\".\"Rooms\" (\"SERVER\" VARCHAR NOT NULL , \"ROOM_ID\" INTEGER NOT NULL , \"ROOM_NAME\" VARCHAR, \"LAST_UPDATE_TIME\" DATETIME, PRIMARY KEY (\"SERVER\", \"ROOM_ID\"))";
                target.RunNonQuery(createRoomsTableSql);

            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Inside CreateSyncTables - RunNonQuery(createRoomsTableSql). Exception thrown !", ex);
                throw;
            }

            try
            {
                SyncRoots.CreateSyncRootsRegistry();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Inside CreateSyncTables - RunNonQuery(createSyncRootsTableSql). Exception thrown !", ex);
                throw;
            }
        }

        /// <summary>
        /// Reloads the active user for server from SyncRoots. The field is cleared first, so every
        /// early exit leaves no active user: time tampering, sync not initialized, or a missing
        /// root folder or email. The user is assembled in a local and assigned only when both
        /// folder and email were found. Exceptions are logged and rethrown.
        /// </summary>
        private void InitActiveSyncUserFromDBByServer(string server)
        {
            m_activeSyncUser = null;
            if (TimeTamperingUtils.Instance.TimeTamperingDetected)
            {
                return;
            }
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    if (!SyncRoots.SyncInitialized())
                    {
                        return;
                    }
                    string syncRootFolder = SyncRoots.GetSyncRootFolderByServer(server);
                    if (string.IsNullOrEmpty(syncRootFolder))
                    {
                        return;
                    }

                    string SyncUserEmail = SyncRoots.GetSyncUserEmailByServer(server);
                    if (string.IsNullOrEmpty(SyncUserEmail))
                    {
                        return;
                    }
                    SyncUser tmp = new SyncUser();
                    tmp.Server = server;
                    tmp.Email = SyncUserEmail;
                    tmp.SyncRoot = syncRootFolder;
                    m_activeSyncUser = tmp;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Inside InitActiveSyncUserFromDBByServer. Exception thrown !", ex);
                throw;
            }
        }

        /// <summary>
        /// Opens a session on subServer. Unless sign-in reports Error, it restores the device
        /// cookie from deviceId and then registers and verifies the email there. An Error result
        /// skips registration with no log entry and no exception.
        /// </summary>
        private static void RegisterUserWithDeviceId(string email, string deviceId, string subServer)
        {
            ApiSession apiSession;
            SignInType loginResult = Sessions.Instance.CreateSession(subServer, out apiSession);

            if (loginResult != SignInType.Error)
            {
                apiSession.SignInManager.RestoreCookie(deviceId);
                Sessions.RegisterUserAndVerify(subServer, email);
            }
        }

        /// <summary>
        /// Removes &lt;CurrentUserAnnotationsFolder&gt;\&lt;roomId&gt; and everything in it when
        /// present. Failures are logged as warnings only.
        /// </summary>
        public void DeleteAnnotationsInRoom(int roomId)
        {
            try
            {
                string annotationsRoomPath = ZlpPathHelper.Combine(CurrentUserAnnotationsFolder, roomId.ToString());
                if (ZlpIOHelper.DirectoryExists(annotationsRoomPath))
                    ZlpIOHelper.DeleteDirectory(annotationsRoomPath, true);
            } catch(Exception ex) {
                Logger.Log.WarnException(string.Format("Failed to delete the annotations for room {0}",roomId), ex);
            }
        }
        /// <summary>
        /// Deletes the .annot and .pdf pair for docId from the room's annotation folder. Each file
        /// is deleted only if it exists, and any failure is logged without reaching the caller.
        /// </summary>
        public void DeleteAnnotationsFile(string docId, int roomId)
        {
            try
            {
                string annotationsFileName, protectedFileName;
                AnnotationsFileNames(docId, out annotationsFileName, out protectedFileName);

                string annotationsFilePath = ZlpPathHelper.Combine(CurrentUserAnnotationsFolder, roomId.ToString(), annotationsFileName);
                string protectedPdfPath = ZlpPathHelper.Combine(CurrentUserAnnotationsFolder, roomId.ToString(), protectedFileName);

                ZlpFileInfo annotationFile = new ZlpFileInfo(annotationsFilePath);
                ZlpFileInfo protectedFile = new ZlpFileInfo(protectedPdfPath);

                if (annotationFile.Exists)
                {
                    Logger.Log.Debug(string.Format("About to delete the annotations file for {0}", docId));
                    annotationFile.Delete();
                }
                if (protectedFile.Exists)
                {
                    protectedFile.Delete();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("failed to delete the annotations for document {0}", docId), ex);
            }
        }

        ///////////////////// HELPER METHODS ////////////////////////////////////

        private static bool AreOverlayIconsDllsLoaded()
        {
            // Runs CompareLoadedDllsVersions.exe with the install location as one quoted argument
            // and reads exit code 1 as the overlay DLLs being loaded. A timeout after 10 seconds,
            // any other exit code or a launch failure gives false, which makes
            // RestartExplorerIfNeeded schedule a restart.
            bool overlayIconsDllsLoaded = false;

            try
            {
                Process process = new Process();
                process.StartInfo.FileName = "CompareLoadedDllsVersions.exe";
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                // The trailing backslash is trimmed because, under Windows command-line parsing, a
                // backslash right before the closing quote escapes it and pulls the quote into the
                // argument.
                process.StartInfo.Arguments = "\"" + Sessions.Instance.InstallLocation.TrimEnd('\\') + "\"";
                process.Start();

                // && keeps ExitCode from being read while the process is still running after the
                // timeout, since reading it then would throw.
                overlayIconsDllsLoaded = ((process.WaitForExit(10000)) && (process.ExitCode == 1));
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Exception thrown while trying to call CompareLoadedDllsVersions.exe", ex);
            }

            return overlayIconsDllsLoaded;
        }

        /// <summary>
        /// Converts a '?'/'*' wildcard into a case-insensitive regex that must match the whole
        /// name. Regex.Escape first neutralises every other special character, then the escaped \?
        /// and \* are turned back into . and .*. Example: *.tmp escapes to \*\.tmp and becomes
        /// ^.*\.tmp$, which matches A.TMP but not a.tmp.bak.
        /// </summary>
        private static Regex WildCardToRegex(string wildCard)
        {
            string pattern = Regex.Escape(wildCard);
            pattern = pattern.Replace(@"\?", ".");
            pattern = pattern.Replace(@"\*", ".*");
            pattern = @"^" + pattern + "$";
            return new Regex(pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Runs the hook wait of up to 60 seconds on a separate thread so the caller is not
        /// blocked; its exceptions are logged on that thread.
        /// </summary>
        void WaitForHookAndRestartExplorerAsync()
        {
            Thread thread = new Thread(new ThreadStart(delegate()
            {
                try
                {
                    WaitForHookAndRestartExplorer();
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to wait for hook and restart explorer", ex);
                }
            }
            ));
            thread.Start();
        }

        /// <summary>
        /// /NoExplorerRestarts anywhere on the command line, compared ignoring case, turns off
        /// every restart. For a per-user install, Explorer is restarted after the hook event on
        /// first run or upgrade, and also whenever the overlay DLL check fails. For an all-users
        /// install it is restarted at once, without the hook wait, and only on first run or
        /// upgrade.
        /// </summary>
        public void RestartExplorerIfNeeded(bool isFirstTimeOrUpgrade)
        {
            foreach (var arg in Environment.GetCommandLineArgs())
            {
                if (arg.Equals("/NoExplorerRestarts", StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }
            }
            if (!InstallInfo.AllUsersSetup())
            {
                if (isFirstTimeOrUpgrade || !AreOverlayIconsDllsLoaded())
                {
                    WaitForHookAndRestartExplorerAsync();
                }
            }
            else
            {
                if (isFirstTimeOrUpgrade)
                {
                    RestartExplorer();
                }
            }
        }

        /// <summary>
        /// Starts the engine once: the m_Started check-and-set happens under m_Lock, and later
        /// calls return until RemoveSyncRoot resets the flag. It creates folders and shortcuts and
        /// starts the sync server, logging and rethrowing any failure there. It then marks the
        /// download manager signed in, ensures a personal workspace, caches image types and
        /// refreshes the tray accounts before deciding about the first-time download.
        /// </summary>
        private void StartSyncInternal(bool firstTimeDownload, bool showPrompt = false, ISwitchForm switchForm = null)
        {
            lock (m_Lock)
            {
                if (m_Started)
                {
                    return;
                }
                m_Started = true;
            }
            Logger.Log.Debug("About to create folders and shortcuts");
            try
            {
                Sessions.Instance.DownloadManager.CreateFolderAndShortcuts();
                // When TheSyncServer is null, folders and shortcuts are still created but no
                // server is started.
                if (Sessions.Instance.TheSyncServer != null)
                    Sessions.Instance.TheSyncServer.StartServer(firstTimeDownload);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed StartSyncInternal", ex);
                throw;
            }
            Logger.Log.Debug("Started server");


            if (Sessions.Instance.DownloadManager != null)
                Sessions.Instance.DownloadManager.IsSignedOut = false;

            ApiSession syncSession = Sessions.Instance.GetSyncUserSession();
            CreatePersonalWSIfRequired(syncSession);
            if (syncSession != null)
            {
                // m_ImageTypes keeps its previous list when there is no sync session.
                m_ImageTypes = syncSession.GetImageTypes();
            }
      
            Sessions.Instance.SystemTrayIconForm.UpdateNewAccounts();
            Logger.Log.Debug("Updated new accounts");
            // For a first-time download there are three cases: with no prompt the download runs;
            // with a prompt answered Yes it runs; with any other answer it is skipped. The switch
            // form is closed in every case, and the second FirstTimeDownload argument is true only
            // when a switch form was given.
            if (firstTimeDownload)
            {
                Logger.Log.Debug("First time download");
                bool fromSwitchAccount = false;
                if (showPrompt && switchForm.DisplayWSSelectionPrompt() == DialogResult.Yes)
                {
                    fromSwitchAccount = true;
                }

                if (switchForm != null)
                {
                    switchForm.CloseSwitchForm();
                }

                if (!showPrompt || fromSwitchAccount)
                {
                    try
                    {
                    Sessions.Instance.DownloadLauncher.FirstTimeDownload(true, (switchForm != null));
                    }
                    catch (Exception e)
                    {
                        Logger.Log.ErrorException("Failed to start room selection screen", e);
                    }
                }
            }
            else if (showPrompt)
            {
                switchForm.ShowSwitchSuccessMessage();
            }
            Logger.Log.Debug("Finished sync internal");         
        }
    }
}
