/*
 * Keeps locally stored licences in step with the servers. RetrieveNewLicenses drains a
 * case-insensitive queue of document IDs filled by AddToLicenseQueue, using the sync user's
 * session. RMS licences go to CacheManager, other licences go to the database, and failures go
 * back on the queue. UpdateLicenses runs that retrieval and, unless only new licences are wanted,
 * refreshes aged database and RMS licences. CheckAndWipeAllLoggedInUsers and
 * RevokeAndDeleteLicensesForAllUsers remove licences of wiped users and of deleted or revoked
 * documents from both stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DalmeDex.Engine.ServerInterop;
using WELSAVO.SrvCalls.Logic;
using DalmeDex.RMS.LicenseCache;
using System.Data;
using SQLiteDal;
using WELSAVO.Interfaces;

namespace DalmeDex.Licenses
{
    public class LicenseSynchronizer
    {
        static LicenseSynchronizer m_Instance = new LicenseSynchronizer();

        /// <summary>
        /// Pending document IDs compared without regard to case, each with the permissions and RMS
        /// flag to apply once its licence is fetched; every access goes through m_LicensesLock.
        /// </summary>
        Dictionary<string, PermissionsTuple> m_IdsForLicenses = new Dictionary<string, PermissionsTuple>(StringComparer.InvariantCultureIgnoreCase);

        object m_LicensesLock = new object();

        public static LicenseSynchronizer Instance
        {
            get
            {
                return m_Instance;
            }
        }

        private LicenseSynchronizer()
        {
        }

        /// <summary>
        /// Each registered user is checked against its server; a user flagged for wiping loses
        /// database and cached licences, its refresh token and its session.
        /// </summary>
        public void CheckAndWipeAllLoggedInUsers()
        {
            try
            {
                using (DAL dbAccess = new DAL(Sessions.Instance.DatabasePath))
                {
                    foreach (DataRow registration in
                        dbAccess.Registrations.GetRegisteredUsersInfo(DAL.Verification.None, 0).Rows)
                    {
                        string email = registration["email"] as string;
                        string server = registration["SERVER"] as string;

                        // A fresh session is made per registration and passed to SaveProxySettings
                        // before ShouldWipe is called.
                        ApiSession session = new ApiSession(server, null);
                        Sessions.Instance.SaveProxySettings(session);

                        if (session.ShouldWipe(email))
                        {
                            dbAccess.Licenses.DeleteUserLicenses(email);

                            string currSyncUserEmail = SyncUtils.Instance.GetActiveSyncUserEmail();
                            string currSyncServer = Sessions.Instance.SyncServer;
                            // The user counts as the sync user only when both email and server
                            // match the active sync user, ignoring case.
                            bool isSync = String.Equals(currSyncUserEmail, email, StringComparison.InvariantCultureIgnoreCase) &&
                                          String.Equals(currSyncServer, server, StringComparison.InvariantCultureIgnoreCase);
                            
                            CacheManager.Instance.DeleteUserLicenses(email, server, isSync);
                            dbAccess.Registrations.SetRefreshToken(email, server, string.Empty);
                            Sessions.Instance.Remove(server, email);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to complete should wipe flow", ex);
            }
        }

        public void RevokeAndDeleteLicensesForAllUsers()
        {
            try
            {
                using (DAL dbAccess = new DAL(Sessions.Instance.DatabasePath))
                {
                    List<ApiSession> openSessions = Sessions.Instance.GetAllOpenSessions();
                    ApiSession syncUserSession = Sessions.Instance.GetSyncUserSession();

                    foreach (ApiSession session in openSessions)
                    {
                        bool isSyncUser = false;
                        // Reference equality: only the very session object returned as the sync
                        // session marks the sync user.
                        if (object.ReferenceEquals(syncUserSession, session))
                        {
                            isSyncUser = true;
                        }

                        string server = Sessions.StoredServer(session.Connection);
                        // Taken before the server query, so the saved checkpoint never lies after
                        // the moment the query began.
                        DateTime lastChecked = DateTime.Now;
                        DateTime? lastRevCheck = dbAccess.Registrations.GetLastCheckedDate(server, session.ActiveEmail);
                        IEnumerable<string> deletedOrRevokedDocs = session.GetDeletedOrRevokedDocIds(lastRevCheck);

                        foreach (string docId in deletedOrRevokedDocs)
                        {
                            dbAccess.Licenses.LicenseDelete(session.ActiveEmail, docId, "");
                            CacheManager.Instance.DeleteUserLicense(docId);

                            if (isSyncUser)
                            {
                                // The pending queue is fetched with the sync user's session, so
                                // only that user's revoked documents are dropped from it.
                                RemoveFromLicenseQueue(docId);
                            }
                        }

                        // Saved only after every document of the session is handled; an exception
                        // skips it, so the next run asks again from the previous checkpoint for
                        // that session.
                        dbAccess.Registrations.SetLastCheckedDate(session.ActiveEmail, server, lastChecked);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to complete revoke flow", ex);
            }
        }

        public void AddToLicenseQueue(string docId, long? permissions, bool isRms)
        {
            lock (m_LicensesLock)
            {
                // A missing permissions value becomes the -1 sentinel, and a document queued again
                // replaces its earlier entry.
                long perm = permissions.HasValue ? permissions.Value : PermissionsTuple.INVALID_PERMISSIONS;
                m_IdsForLicenses[docId] = new PermissionsTuple(perm, isRms);
            }
        }

        public void RetrieveNewLicenses()
        {
            Logger.Log.Info("About to retrieve new licenses");

            ApiSession syncUserSession = Sessions.Instance.GetSyncUserSession();

            // Without a sync session the queue is left as it is for a later call.
            if (syncUserSession == null)
            {
                Logger.Log.Warn("Could not find sync user session for license retrieval");
                return;
            }

            string server = Sessions.StoredServer(syncUserSession.Connection);
            string userEmail = syncUserSession.ActiveEmail;
            List<string> docIds = null;

            lock (m_LicensesLock)
            {
                // A copy of the keys is taken so network calls run outside the lock; documents
                // queued during the loop wait for the next call.
                docIds = m_IdsForLicenses.Keys.ToList();
            }

            using (DAL db = new DAL(Sessions.Instance.DatabasePath))
            {
                foreach (string docId in docIds)
                {
                    // Each entry is taken off the queue before its fetch and put back by the catch
                    // if anything fails.
                    PermissionsTuple permTuple = RemoveFromLicenseQueue(docId);

                    try
                    {
                        // RMS licences go to CacheManager; other licences are parsed only to read
                        // the version and URL stored with the raw XML in the database.
                        if (permTuple.IsRms)
                        {
                            UseLicense newLicense = new UseLicense(syncUserSession.GetRMSDocumentLicense(docId));
                            CacheManager.Instance.SaveUseLicense(syncUserSession.ActiveEmail, server, docId, newLicense);
                        }
                        else
                        {
                            string license = syncUserSession.GetDocumentLicense(docId);
                            // An unsupported licence type yields null here, and the exception on
                            // the next line sends the document back to the queue.
                            UnboundUserLicense parsedLicense = LicenseFactory.Instance.CreateUnboundLicense(license);
                            db.Licenses.LicenseUpdate(userEmail, docId, parsedLicense.DocumentVersion, license, parsedLicense.DocumentURL, server);
                        }

                        // Permissions are written only when a real value was queued.
                        if (permTuple.Permissions != PermissionsTuple.INVALID_PERMISSIONS)
                        {
                            db.SyncDocs.SetPermissions(docId, permTuple.Permissions);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Re-queued with the same permissions and flag; since the loop works on
                        // its copy of the keys, the retry happens on a later call.
                        AddToLicenseQueue(docId, permTuple.Permissions, permTuple.IsRms);
                        Logger.Log.ErrorException(String.Format("Failed to update license for document: {0}, user: {1}, server: {2}", docId, userEmail, server), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Queued licences are always fetched first; the database and RMS refreshes run only when
        /// newLicensesOnly is false, and any exception they let out is logged here.
        /// </summary>
        public void UpdateLicenses(int olderThanHours, int maxRecordsToUpdate, bool newLicensesOnly)
        {
            try
            {
                RetrieveNewLicenses();

                if (newLicensesOnly)
                {
                    return;
                }

                RefreshDBLicenses(olderThanHours, maxRecordsToUpdate);
                RefreshRMSLicenses(olderThanHours, maxRecordsToUpdate);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to complete license update flow", ex);
            }
        }

        private void RefreshRMSLicenses(int olderThanHours, int maxRecordsToUpdate)
        {
            ApiSession session = Sessions.Instance.GetSyncUserSession();
            if (session == null)
            {
                return;
            }

            Logger.Log.Info("About to refresh RMS licenses older than {0} hours", olderThanHours);

            IEnumerable<string> rmsDocs = CacheManager.Instance.GetCachedDocsIds(session.ActiveEmail, Sessions.StoredServer(session.Connection), olderThanHours, maxRecordsToUpdate);

            foreach (string docId in rmsDocs)
            {
                try
                {
                    UseLicense newLicense = new UseLicense(session.GetRMSDocumentLicense(docId));
                    CacheManager.Instance.SaveUseLicense(session.ActiveEmail, Sessions.StoredServer(session.Connection), docId, newLicense);
                }
                catch (Exception ex)
                {
                    ServerException srvEx = ex as ServerException;

                    // Server code 300 removes the cached licence; any other error is rethrown,
                    // which stops the remaining documents and reaches the catch in UpdateLicenses.
                    if (srvEx != null && srvEx.ServerCode == 300)
                    {
                        CacheManager.Instance.DeleteUserLicense(docId);
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes database licences of any user with an open session, not only the sync user.
        /// </summary>
        private static void RefreshDBLicenses(int olderThanHours, int maxRecordsToUpdate)
        {
            using (DAL db = new DAL(Sessions.Instance.DatabasePath))
            {
                // With olderThanHours 6 at 12:00 the horizon is 06:00 the same day.
                DateTime updateHorizon = DateTime.Now.AddHours(-olderThanHours);

                foreach (DataRow row in db.Licenses.GetLicensesToUpdate(updateHorizon, maxRecordsToUpdate).Rows)
                {
                    string email = row["email"] as string;
                    string server = row["SERVER"] as string;
                    string documentVersion = row["documentversion"] as string;
                    string docid = row["documentid"] as string;
                    string docUrl = row["updateddocumenturl"] as string;

                    // Rows without a server, or with no open session for their user, are skipped.
                    if (string.IsNullOrEmpty(server))
                        continue;

                    ApiSession apiSession;
                    Sessions.Instance.GetSession(email, server, out apiSession);
                    if (apiSession == null)
                    {
                        Logger.Log.Debug(String.Format("No session found for {0} on {1}", email, server));
                        continue;
                    }
                    
                    try
                    {
                        string license = apiSession.GetDocumentLicense(docid);
                        // Only the licence text is new; the document version and URL are written
                        // back as read from the row.
                        db.Licenses.LicenseUpdate(email, docid, documentVersion, license, docUrl, server);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException(String.Format("Failed to update license for document: {0}, user: {1}, server: {2}", docid, email, server), ex);

                        ServerException srvEx = ex as ServerException;
                        // Other errors are only logged, so the loop goes on; code 300 also deletes
                        // that document version's licence.
                        if (srvEx != null && srvEx.ServerCode == 300)
                        {
                            db.Licenses.LicenseDelete(email, docid, documentVersion);
                        }
                    }
                }
            }
        }

        private PermissionsTuple RemoveFromLicenseQueue(string docId)
        {
            lock (m_LicensesLock)
            {
                // Returns null when the document is not queued.
                PermissionsTuple perm = null;
                m_IdsForLicenses.TryGetValue(docId, out perm);
                m_IdsForLicenses.Remove(docId);
                return perm;
            }
        }

        /// <summary>
        /// Permissions value and RMS flag kept for one queued document; INVALID_PERMISSIONS marks
        /// that no permissions were given.
        /// </summary>
        private class PermissionsTuple
        {
            public const long INVALID_PERMISSIONS = -1;

            public PermissionsTuple(long perm, bool rms)
            {
                Permissions = perm;
                IsRms = rms;
            }

            public long Permissions { get; set; }
            public bool IsRms { get; set; }
        }
    }
}
