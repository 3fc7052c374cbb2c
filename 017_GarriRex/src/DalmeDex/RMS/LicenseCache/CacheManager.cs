using System;
using System.Collections.Generic;
using System.IO;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.RMS.LicenseCache.Storage;

namespace DalmeDex.RMS.LicenseCache
{
    /// <summary>
    /// The cache of RMS use licences the engine fetches for the sync user's protected documents
    /// (014 LicenseSynchronizer), so that they open offline. It sits beside the local database
    /// ("LicenseCache" in its folder) and is emptied with the other licences when users sign
    /// off, are wiped, or time tampering is found.
    /// </summary>
    public sealed class CacheManager
    {
        private const string CACHE_FOLDER_NAME = "LicenseCache";

        private static readonly CacheManager m_Instance = new CacheManager();
        private readonly object m_Lock = new object();

        private CacheManager()
        {
        }

        public static CacheManager Instance
        {
            get { return m_Instance; }
        }

        private LicenseStore Store
        {
            get
            {
                string databasePath = Sessions.Instance.DatabasePath;
                return new LicenseStore(Path.Combine(Path.GetDirectoryName(databasePath), CACHE_FOLDER_NAME));
            }
        }

        public void SaveUseLicense(string email, string server, string docId, UseLicense license)
        {
            lock (m_Lock)
            {
                Store.Save(email, server, docId, license.Xml);
            }
        }

        /// <summary>
        /// The user's cached documents whose licence was saved more than olderThanHours ago, the
        /// oldest first, at most maxRecords.
        /// </summary>
        public IEnumerable<string> GetCachedDocsIds(string email, string server, int olderThanHours, int maxRecords)
        {
            lock (m_Lock)
            {
                return Store.GetDocIdsSavedBefore(email, server, DateTime.UtcNow.AddHours(-olderThanHours), maxRecords);
            }
        }

        public void DeleteUserLicense(string docId)
        {
            try
            {
                lock (m_Lock)
                {
                    Store.DeleteDocument(docId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to delete the cached licence of " + docId, ex);
            }
        }

        /// <summary>
        /// Deletes the user's cached licences. isSync tells whether the user is the sync user,
        /// whose licences the cache is filled with; it is logged.
        /// </summary>
        public void DeleteUserLicenses(string email, string server, bool isSync)
        {
            try
            {
                lock (m_Lock)
                {
                    Store.DeleteUser(email, server);
                }
                Logger.Log.Info("Deleted the cached licences of {0} on {1} (sync user: {2})", email, server, isSync);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to delete the cached licences of {0} on {1}", email, server), ex);
            }
        }

        public void DeleteUserLicenses()
        {
            try
            {
                lock (m_Lock)
                {
                    Store.DeleteAll();
                }
                Logger.Log.Info("Deleted all cached licences");
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to delete the cached licences", ex);
            }
        }

        /// <summary>
        /// Deletes the cached licences of every user of the server (016 calls it for the
        /// production server once its users moved to their sub-domain); includeSync is logged.
        /// </summary>
        public void DeleteAllLicenses(string server, bool includeSync)
        {
            try
            {
                lock (m_Lock)
                {
                    Store.DeleteServer(server);
                }
                Logger.Log.Info("Deleted the cached licences of server {0} (sync user included: {1})", server, includeSync);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to delete the cached licences of server " + server, ex);
            }
        }
    }
}
