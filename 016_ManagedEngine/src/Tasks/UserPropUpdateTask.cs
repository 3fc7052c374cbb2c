/*
 * Refreshes all users through Sessions.UpdateAllUsers once an hour. When the task has not run
 * before, the first refresh comes 5 seconds after Start.
 */
using SQLiteDal;
using DalmeDex.Engine.ServerInterop;

namespace ManagedEngine.Tasks
{
    public class UserPropUpdateTask : PollingTask
    {
        private const int INITIAL_INTERVAL = 1000*5;

        private const int STEADY_STATE_INTERVAL = 1000*60*60;

        public UserPropUpdateTask(bool alreadyRanOnce)
        {
            if (alreadyRanOnce)
            {
                m_TimerIntervalMs = STEADY_STATE_INTERVAL;
            }
            else
            {
                m_TimerIntervalMs = INITIAL_INTERVAL;
            }
        }

        protected override void RunImpl()
        {
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                Sessions.Instance.UpdateAllUsers(true, true, dal, true);
                // If UpdateAllUsers throws, this line is skipped, so after an initial 5-second
                // start the retry also comes 5 seconds later.
                m_TimerIntervalMs = STEADY_STATE_INTERVAL;
            }
        }
    }
}
