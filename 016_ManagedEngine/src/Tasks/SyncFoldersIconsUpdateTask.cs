/*
 * Updates room icons through DownloadManager, first 20 seconds after Start and then every 8
 * minutes.
 */
using DalmeDex.Engine.ContentModule;

namespace ManagedEngine.Tasks
{
    public class SyncFoldersIconsUpdateTask : PollingTask
    {
        private const int SYNC_FOLDERS_ICONS_UPDATE_FIRST_TO = 1000 * 20;

        private const int SYNC_FOLDERS_ICONS_UPDATE_REGULAR_TO = 1000 * 60 * 8;

        public SyncFoldersIconsUpdateTask()
        {
            m_TimerIntervalMs = SYNC_FOLDERS_ICONS_UPDATE_FIRST_TO;
        }

        protected override void RunImpl()
        {
            DownloadManager.Instance.UpdateRoomsIcons();

            // This is skipped if UpdateRoomsIcons throws, so a failed update is retried after
            // another 20 seconds.
            m_TimerIntervalMs = SYNC_FOLDERS_ICONS_UPDATE_REGULAR_TO;
        }
    }
}
