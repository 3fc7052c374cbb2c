/*
 * Base class for periodic background tasks. A one-shot timer runs RunImpl and logs any exception,
 * then rearms itself with the current m_TimerIntervalMs. Runs therefore never overlap, and a
 * subclass can change the next delay from inside RunImpl. Stop expects Start to have created the
 * timer already.
 */
using System;
using System.Timers;

namespace ManagedEngine.Tasks
{
    public abstract class PollingTask
    {
        private Timer m_Timer;

        protected int m_TimerIntervalMs = 5000;

        protected abstract void RunImpl();

        public virtual void Start()
        {
            m_Timer = new Timer(m_TimerIntervalMs);
            m_Timer.Elapsed += OnTimerEvent;
            m_Timer.AutoReset = false;
            m_Timer.Enabled = true;
        }

        protected void OnTimerEvent(object source, ElapsedEventArgs e)
        {
            try
            {
                RunImpl();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to perform task " + GetType().Name, ex);
            }

            m_Timer.Interval = m_TimerIntervalMs;
            m_Timer.Enabled = true;
        }

        public virtual void Stop()
        {
            m_Timer.Elapsed -= OnTimerEvent;
            m_Timer.Enabled = false;
        }
    }
}
