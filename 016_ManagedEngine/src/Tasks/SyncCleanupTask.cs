/*
 * Every 10 seconds, deletes .tbd files anywhere under the sync root whose last access time is
 * older than the TBDTimeoutInSec setting. Nothing happens when the root path is empty, the
 * directory does not exist, or RunSyncTbdFilesCleanUpTask is turned off.
 */
using System;
using System.IO;
using ManagedEngine.Properties;
using DalmeDex.Engine.ContentModule;

namespace ManagedEngine.Tasks
{
    internal class SyncCleanupTask : PollingTask
    {
        public SyncCleanupTask()
        {
            m_TimerIntervalMs = 10000;
        }

        protected override void RunImpl()
        {
            if (string.IsNullOrEmpty(WCFServer.Instance.SyncRootPath))
            {
                return;
            }

            DirectoryInfo di = new DirectoryInfo(WCFServer.Instance.SyncRootPath);
            if (!di.Exists)
            {
                return;
            }

            if (!ManagedEngine.Properties.Settings.Default.RunSyncTbdFilesCleanUpTask)
            {
                return;
            }

            // Clean old .tbd (temporary download) files
            foreach (FileInfo fi in di.GetFiles("*.tbd", SearchOption.AllDirectories))
            {
                try
                {
                    // Example: with TBDTimeoutInSec at 3600, a file last accessed 2 hours ago
                    // gives 7200 > 3600 and is deleted. A failure on one file is logged and the
                    // loop goes on to the next.
                    if ((DateTime.Now - fi.LastAccessTime).TotalSeconds > ManagedEngine.Properties.Settings.Default.TBDTimeoutInSec)
                    {
                        Logger.Log.Info("About to delete " + fi.FullName);
                        fi.Delete();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to handle " + fi.FullName, ex);
                }
            }
        }
    }
}
