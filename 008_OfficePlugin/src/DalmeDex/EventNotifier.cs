/*
 * Turns Office document events (open, save, save-as, print, close) from the per-application
 * handlers into notifications sent over the shared WCF channel. The singleton Instance runs every
 * handler under one lock. Each handler resolves the file name to an InfoItem, which holds the
 * document id, the host and an optional workspace id and path read from the file's compound-file
 * properties, and caches that item by file name. Open, Save and Print reuse the cached item,
 * Save-as reads the file again, and Close only drops the entry. Failures are logged and never
 * rethrown to the calling event handler.
 */
using LeanManagedUtils.Logging;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex
{
    public class EventNotifier
    {
        /// <summary>
        /// Shared by this class and every application event handler for their error logging.
        /// </summary>
        public static Logger Logger { get { return LazyLogger.Value; } }

        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode builds one ProxyLogger-backed Logger on
        /// first access, so nothing is created until something is logged.
        /// </summary>
        private static Lazy<Logger> LazyLogger = new Lazy<Logger>(() => {
            var proxyLogger = new ProxyLogger("OfficeAddin_OutProc");
            var logger = new Logger(proxyLogger);
            return logger;
        });

        public DalmeDex.Engine.ManagedInterfaces.OfficeApplicationType AppType { get; set; }

        public int AppVersion { get; set; }

        /// <summary>
        /// Maps a full file name to its resolved InfoItem; a null from the indexer is treated as a
        /// cache miss.
        /// </summary>
        private LeanManagedUtils.CacheItemDictionary<string, InfoItem> cacheItemDictionary = new LeanManagedUtils.CacheItemDictionary<string, InfoItem>();

        /// <summary>
        /// Created eagerly by the static initializer; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static readonly EventNotifier instance = new EventNotifier();

        public static EventNotifier Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// One lock for all events, so cache reads and writes, file reads and WCF sends for
        /// different documents never interleave.
        /// </summary>
        private object lockOfficeEvents = new object();

        private EventNotifier()
        {
            this.cacheItemDictionary.Clear();
        }

        ~EventNotifier()
        {
            this.cacheItemDictionary.Clear();
            this.cacheItemDictionary.Dispose();
        }

        /// <summary>
        /// Takes the item from the cache, or reads it from the file, and sends an Open event; files
        /// without the required properties produce no item and send nothing.
        /// </summary>
        public void HandleOfficeElementOpen(string filename, OfficeApplicationType appType, int appVersion)
        {
            try
            {
                lock (lockOfficeEvents)
                {
                    InfoItem infoItem = GetDocIdAndHostFromCacheOrFile(filename);
                    if (infoItem != null)
                    {
                        infoItem.NotifyOpen(appType, appVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogExError(ex, "Error in HandleOfficeElementOpen");
            }
        }

        public void HandleOfficeElementSave(string filename, OfficeApplicationType appType, int appVersion)
        {
            try
            {
                lock (lockOfficeEvents)
                {
                    InfoItem infoItem = GetDocIdAndHostFromCacheOrFile(filename);
                    if (infoItem != null)
                    {
                        infoItem.NotifySave(appType, appVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogExError(ex, "Error in HandleOfficeElementSave");
            }
        }

        /// <summary>
        /// The cache entry is removed first so the item is rebuilt from the file as it is now. The
        /// rebuilt item is not stored, so the next Open, Save or Print for this name reads the file
        /// again and caches it.
        /// </summary>
        public void HandleOfficeElementSaveAs(string filename, OfficeApplicationType appType, int appVersion)
        {
            try
            {
                lock (lockOfficeEvents)
                {
                    cacheItemDictionary.Remove(filename);
                    InfoItem infoItem = GetDocIdAndHostFromFile(filename);
                    if (infoItem != null)
                    {
                        infoItem.NotifySave(appType, appVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogExError(ex, "Error in HandleOfficeElementSaveAs");
            }
        }

        public void HandleOfficeElementPrint(string filename, OfficeApplicationType appType, int appVersion)
        {
            try
            {
                lock (lockOfficeEvents)
                {
                    InfoItem infoItem = GetDocIdAndHostFromCacheOrFile(filename);
                    if (infoItem != null)
                    {
                        infoItem.NotifyPrint(appType, appVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogExError(ex, "Error in HandleOfficeElementPrint");
            }
        }

        /// <summary>
        /// Sends no notification; it only forgets the cached item, so a reopened file is read
        /// again. appType and appVersion are not used here.
        /// </summary>
        public void HandleOfficeElementClose(string filename, OfficeApplicationType appType, int appVersion)
        {
            try
            {
                lock (lockOfficeEvents)
                {
                    cacheItemDictionary.Remove(filename);
                }
            }
            catch (Exception ex)
            {
                Logger.LogExError(ex, "Error in HandleOfficeElementClose");
            }
        }

        /// <summary>
        /// Returns null unless the owner email, document id and host are all present. A non-empty
        /// message from the reader is logged but does not stop processing. The ArgumentException
        /// for empty fields falls into the general catch and is logged as a warning. A
        /// FormatException is logged at info level as a non-OLE file. Both cases return null.
        /// </summary>
        private InfoItem GetDocIdAndHostFromFile(string filename)
        {
            string exMsg = string.Empty;
            string host = string.Empty;
            string docId = string.Empty;
            string ownerEmail = string.Empty;
            string workspaceId = string.Empty;
            string documentPath = string.Empty;
            InfoItem infoItem = null;

            try
            {
                exMsg = GarriRex.Utils.CompoundFileUtils.GetCompoundFileBasicInfo(filename, true, ref host, ref docId, ref ownerEmail, ref workspaceId, ref documentPath);
                if (!string.IsNullOrEmpty(exMsg))
                {
                    Logger.LogWarn(string.Format("exMsg = '{0}'.", exMsg));
                }

                if (string.IsNullOrEmpty(ownerEmail) || string.IsNullOrEmpty(docId) || string.IsNullOrEmpty(host))
                {
                    throw new ArgumentException(string.Format("Detected Empty Field. filename = '{0}'. host = '{1}'. docId = '{2}'. ownerEmailAddress = '{3}'.", filename, host, docId, ownerEmail));
                }
                // The workspace id and document path are kept only when both are non-empty. If,
                // for example, the workspace id is set but the path is empty, the two-argument
                // constructor leaves both properties null.
                if (!(string.IsNullOrEmpty(workspaceId) || string.IsNullOrEmpty(documentPath)))
                {
                    infoItem = new InfoItem(docId, host, documentPath, workspaceId);
                }
                else
                {
                    infoItem = new InfoItem(docId, host);
                }
            }
            catch (FormatException fx)
            {
                Logger.LogExInfo(fx, string.Format("Detected non OLE file. filename = '{0}'. host = '{1}'. docId = '{2}'. ownerEmailAddress = '{3}'. exMsg = '{4}'.", filename, host, docId, ownerEmail, exMsg));
            }
            catch (Exception ex)
            {
                Logger.LogExWarning(ex, string.Format("exMsg = '{0}'.", exMsg));
            }

            return infoItem;
        }

        /// <summary>
        /// Only successful reads are cached. A failed read removes the key, so an unreadable file
        /// is read again on every event for it.
        /// </summary>
        private InfoItem GetDocIdAndHostFromCacheOrFile(string filename)
        {
            InfoItem infoItem = this.cacheItemDictionary[filename];
            if (infoItem != null)
            {
                return infoItem;
            }

            infoItem = GetDocIdAndHostFromFile(filename);
            if (infoItem != null)
            {
                this.cacheItemDictionary[filename] = infoItem;
            }
            else
            {
                this.cacheItemDictionary.Remove(filename);
            }

            return infoItem;
        }

        /// <summary>
        /// Immutable snapshot of the ids for one document, set only by its constructors.
        /// </summary>
        private class InfoItem
        {
            public string DocId { get; private set; }

            public string Host { get; private set; }

            public string documentPath { get; private set; }

            public string workspaceId { get; private set; }

            public InfoItem(string docId, string host)
            {
                this.Host = host;
                // Strips leading '{' and trailing '}' characters, so "{1234}" becomes "1234".
                // Callers have already rejected an empty docId.
                this.DocId = docId.TrimStart(new char[] { '{' }).TrimEnd(new char[] { '}' });
            }

            public InfoItem(string docId, string host, string documentPath, string workspaceId)
                : this(docId, host)
            {
                this.documentPath = documentPath;
                // Same brace stripping as the document id, so "{ab}" is stored as "ab".
                this.workspaceId = workspaceId.TrimStart(new char[] { '{' }).TrimEnd(new char[] { '}' });
            }

            /// <summary>
            /// Sends through WCFClient.CommonWCFServer. If the send throws, the channel is set to
            /// null so the getter creates a fresh one, and the call is made once more. A second
            /// failure propagates to the HandleOfficeElement method, which logs it.
            /// </summary>
            public void NotifyOpen(OfficeApplicationType app, int version)
            {
                try
                {
                    Logger.LogDebug($"NotifyOpen::Entering Method. app={app}. version={version}. DocId={DocId}. Host={Host}. wsId={workspaceId}. docPath{documentPath}.");
                    WCFClient.CommonWCFServer.NotifyEvent(app, version, LogActionEventType.Open, Host, DocId, workspaceId, documentPath);
                }
                catch (Exception e)
                {
                    WCFClient.CommonWCFServer = null;
                    Logger.LogWarn("Caught Exception in WCFClient.CommonWCFServer.NotifyOpen(): " + e.Message);

                    WCFClient.CommonWCFServer.NotifyEvent(app, version, LogActionEventType.Open, Host, DocId, workspaceId, documentPath);
                }
            }

            /// <summary>
            /// Same send-and-retry-once pattern as NotifyOpen, with the Save event type.
            /// </summary>
            public void NotifySave(OfficeApplicationType app, int version)
            {
                try
                {
                    Logger.LogDebug($"NotifySave::Entering Method. app={app}. version={version}. DocId={DocId}. Host={Host}. wsId={workspaceId}. docPath{documentPath}.");
                    WCFClient.CommonWCFServer.NotifyEvent(app, version, LogActionEventType.Save, Host, DocId, workspaceId, documentPath);
                }
                catch (Exception e)
                {
                    WCFClient.CommonWCFServer = null;
                    Logger.LogWarn("Caught Exception in WCFClient.CommonWCFServer.NotifySave(): " + e.Message);

                    WCFClient.CommonWCFServer.NotifyEvent(app, version, LogActionEventType.Save, Host, DocId, workspaceId, documentPath);
                }
            }

            /// <summary>
            /// Same send-and-retry-once pattern as NotifyOpen, with the Print event type.
            /// </summary>
            public void NotifyPrint(OfficeApplicationType app, int version)
            {
                try
                {
                    Logger.LogDebug($"NotifyPrint::Entering Method. app={app}. version={version}. DocId={DocId}. Host={Host}. wsId={workspaceId}. docPath{documentPath}.");
                    WCFClient.CommonWCFServer.NotifyEvent(app, version, LogActionEventType.Print, Host, DocId, workspaceId, documentPath);
                }
                catch (Exception e)
                {
                    WCFClient.CommonWCFServer = null;
                    Logger.LogWarn("Caught Exception in WCFClient.CommonWCFServer.NotifyPrint(): " + e.Message);

                    WCFClient.CommonWCFServer.NotifyEvent(app, version, LogActionEventType.Print, Host, DocId, workspaceId, documentPath);
                }
            }
        }
    }
}
