namespace LeanManagedUtils.Logging
{
    using System;

    /// <summary>
    /// Sends log records of processes that host our code (Office, Explorer) to the engine, which
    /// writes them to its own logs. Nothing is thrown to the host: while the engine's mailslot is
    /// not there the record is dropped, and the next record tries to open it again.
    /// </summary>
    public class ProxyLogger : AbstractMailslotLogger
    {
        private readonly string m_name;
        private readonly bool m_debugOutput;
        private readonly Action<string> m_fallback;
        private readonly object m_lock = new object();

        /// <param name="name">The logger name the engine logs the records under.</param>
        /// <param name="debugOutput">Also sends each record to the debugger output.</param>
        /// <param name="fallback">Gets the text of each record that could not be sent; null drops them.</param>
        public ProxyLogger(string name, bool debugOutput = false, Action<string> fallback = null)
        {
            m_name = name;
            m_debugOutput = debugOutput;
            m_fallback = fallback;
        }

        public void Log(ProxyLogLevel level, string message)
        {
            ProxyLogEntry entry = new ProxyLogEntry { LoggerName = m_name, TimeSent = DateTime.Now, LogLevel = level, Message = message };
            if (m_debugOutput)
            {
                NativeMethods.OutputDebugString(string.Format("{0}|{1}|{2}", level, m_name, message));
            }

            if (!Send(entry) && m_fallback != null)
            {
                m_fallback(string.Format("{0}|{1}|{2}|{3}", entry.TimeSent, level, m_name, message));
            }
        }

        private bool Send(ProxyLogEntry entry)
        {
            lock (m_lock)
            {
                try
                {
                    if (m_mailslot == null || !m_mailslot.IsReady)
                    {
                        InitializeMailslot(IsXP);
                    }
                    if (m_hLogEvent == null)
                    {
                        InitializeEvent(IsXP, false);
                    }
                    if (!m_mailslot.Write(entry.Serialize()))
                    {
                        m_mailslot.Dispose();
                        m_mailslot = null;
                        return false;
                    }
                    m_hLogEvent.Set();
                    return true;
                }
                catch (Exception ex)
                {
                    if (m_mailslot != null && !m_mailslot.LastIOSucceeded)
                    {
                        m_mailslot.Dispose();
                        m_mailslot = null;
                    }
                    if (m_debugOutput)
                    {
                        NativeMethods.OutputDebugString("ProxyLogger failed. exMsg=" + ex.Message);
                    }
                    return false;
                }
            }
        }
    }
}
