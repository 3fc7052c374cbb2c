/*
 * Calls MonitorFlashCookieDirectory at an interval set in seconds in the settings, so a missing or
 * stopped flash cookie watcher gets recreated.
 */
using ManagedEngine.Logic;
using ManagedEngine.Properties;

namespace ManagedEngine.Tasks
{
    internal class MonitoringServicesTask : PollingTask
    {
        public MonitoringServicesTask()
        {
            m_TimerIntervalMs = ManagedEngine.Properties.Settings.Default.MonitoringServicesIntervalSec * 1000;
        }

        protected override void RunImpl()
        {
            FlashCookieMonitor.Instance.MonitorFlashCookieDirectory();
        }
    }
}
