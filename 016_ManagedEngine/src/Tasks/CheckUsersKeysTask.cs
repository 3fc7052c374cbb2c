/*
 * Ticks every second but calls CryptoUtils.CheckUsersKeys only when EngineKeysInterval seconds
 * have passed since the last check, or when Sessions.Instance.NeedToCheckKeysNow is set. m_LastRun
 * starts at DateTime.MinValue, so the first tick always checks.
 */
using System;
using SQLiteDal;
using DalmeDex.Engine.Crypto;
using DalmeDex.Engine.ServerInterop;

namespace ManagedEngine.Tasks
{
	class CheckUsersKeysTask : PollingTask
	{
		DateTime m_LastRun = DateTime.MinValue;
		private int m_Interval;

		public override void Start()
		{	// timer interval should change to shorter interval (keeps the check accurate).
            m_TimerIntervalMs = 1000;

            using (DAL dataLayer = new DAL(Sessions.Instance.DatabasePath))
            {
                m_Interval = (int) dataLayer.Settings.GetIntSysParam(@"EngineKeysInterval");
            }

            base.Start();
		}

		protected override void RunImpl()
		{
			var now = DateTime.Now;
			if (IsItTimeForKeysCheck(now))
			{
				m_LastRun = now;
				CryptoUtils.CheckUsersKeys();
			}
		}

		private bool IsItTimeForKeysCheck(DateTime timeNow)
		{
			// With an interval of 3600, a last run at 10:00:00 skips a tick at 10:59:59 and runs
			// at 11:00:00.
			if ((timeNow - m_LastRun).TotalSeconds >= m_Interval || Sessions.Instance.NeedToCheckKeysNow)
			{
				return true;
			}
			return false;
		}
	}
}
