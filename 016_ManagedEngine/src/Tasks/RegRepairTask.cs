using GarriRex;

namespace ManagedEngine.Tasks
{
    public class RegRepairTask : PollingTask
    {
        protected override void RunImpl()
        {
            // The value returned by RegRepair becomes the delay before the next run; the first run
            // uses the default 5000 ms.
            m_TimerIntervalMs = RegistryUtils.RegRepair();
            RegistryUtils.FixBrowserEmulation();
        }
    }
}
