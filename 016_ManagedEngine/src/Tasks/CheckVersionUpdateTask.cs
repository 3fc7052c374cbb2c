/*
 * Polls for a new version and, when one is available, downloads and runs its setup, choosing
 * between full UI and silent mode. Start returns early for ALLUSERS setups, so the task never
 * starts then. The timer starts at 10 s, and each RunImpl sets it to EngineUpdateInterval.
 */
using LeanManagedUtils;
using SQLiteDal;
using GarriRex;

namespace ManagedEngine.Tasks
{
    internal class CheckVersionUpdateTask : PollingTask
    {
        private int m_Interval;
        private int m_FullUICounter;
        private int m_FullUIToSilentRatio;

        public override void Start()
        {
            if (InstallInfo.AllUsersSetup())
            {
                Logger.Log.Warn("Disable Live Update Task because ALLUSERS setup.");
                return;
            }

            using (DAL dataLayer = new DAL(DalmeDex.Engine.ServerInterop.Sessions.Instance.DatabasePath))
            {
                m_Interval = (int)dataLayer.Settings.GetIntSysParam(@"EngineUpdateInterval") * 1000;

                var fullUiVersionCheckInterval = (int)dataLayer.Settings.GetIntSysParam(@"EngineVersionCheckInterval") * 1000;
                // The ratio sets how many update runs fall to each full-UI one; e.g. 3600 s
                // updates and 86400 s version checks give 24. A check interval of zero or shorter
                // than the update interval gives 1.
                if (fullUiVersionCheckInterval > 0 && fullUiVersionCheckInterval >= m_Interval)
                {
                    m_FullUIToSilentRatio = fullUiVersionCheckInterval / m_Interval;
                }
                else
                {
                    m_FullUIToSilentRatio = 1;
                }
            }
            
            m_TimerIntervalMs = 10000;
            m_FullUICounter = 0;
            base.Start();
        }

        protected override void RunImpl()
        {

            if (VersionUpdater.Instance.IsNewVersionAvailable())
            {
				bool isFullUI;

				if (m_FullUIToSilentRatio < 2)
				{
					isFullUI = true;
				}
				else
				{
					// Counter 0 means full UI; with a ratio of 3 the runs go full, silent, silent,
					// full.
					isFullUI = (m_FullUICounter == 0);
					m_FullUICounter = (m_FullUICounter + 1) % m_FullUIToSilentRatio;
				}

				VersionUpdater.Instance.DownloadAndRunNewVersionSetup(isFullUI);
            }
            // Reset after every tick, whether or not an update was found.
            m_TimerIntervalMs = m_Interval;
        }
    }
}
