/*
 * Receives log entries that other processes write into a mailslot and forwards each one to NLog
 * under the sender's logger name. The constructor sets up the wait handle and the mailslot,
 * reporting failures only to the debugger so construction still completes. Start then runs Run on
 * a background thread. Run loops forever: it replaces the mailslot after a failed I/O, blocks on
 * the wait handle, then drains every queued message.
 */
using System;
using System.Threading;
using LeanManagedUtils;
using LeanManagedUtils.Logging;
using NLog;

namespace ManagedEngine.Logging
{
    public class LogServer : AbstractMailslotLogger
    {
        /// <summary>
        /// Holds the thread created by Start that executes Run.
        /// </summary>
        private Thread m_ActiveThreadContext = null;

        public LogServer()
        {
            try
            {
                InitializeEvent(IsXP, true);
            }
            catch (System.Exception ex)
            {
                NativeMethods.OutputDebugString("InitializeEvent failed. exMsg=" + ex.Message);
            }

            try
            {
                InitializeMailslot(IsXP);
            }
            catch (System.Exception ex)
            {
                NativeMethods.OutputDebugString("InitializeMailslot failed. exMsg=" + ex.Message);
            }
        }

        protected override void InitializeMailslot(bool skipSecurity)
        {
            m_mailslot = new MailSlot(skipSecurity, "wdlogpipe");
        }

        public void Start()
        {
            m_ActiveThreadContext = new Thread(Run);
            // Background so the endless Run loop does not keep the process alive at shutdown.
            m_ActiveThreadContext.IsBackground = true;
            m_ActiveThreadContext.Start();
        }

        private LogEventInfo ConvertLogEntryToLogEventInfo(ProxyLogEntry entry)
        {
            // FromOrdinal maps the entry's numeric level onto NLog's ordering, so a value of 4
            // becomes LogLevel.Error.
            return new LogEventInfo {TimeStamp = entry.TimeSent, Message = entry.Message, Level = LogLevel.FromOrdinal((int) entry.LogLevel) , LoggerName = entry.LoggerName};
        }

        /// <summary>
        /// Acts only when the last mailslot I/O failed. The silent flag suppresses the reports but
        /// still recreates the mailslot. A failed recreation is logged and swallowed, so the next
        /// pass of Run tries again.
        /// </summary>
        private void VerifyMailslotIsValid(bool silent = false)
        {
            if (!m_mailslot.LastIOSucceeded)
            {
                if (!silent)
                {
                    string outputString = "Couldn't read from Mailslot - handle invalid. Ensuring connection..";
                    NativeMethods.OutputDebugString(outputString);
                    Logger.Log.Error(outputString);
                }
                
                // Failed to read from mailslot - lost connection? Recreate
                try
                {
                    m_mailslot.CreateMailslot();
                }
                catch (System.Exception ex)
                {
                    NativeMethods.OutputDebugString("CreateMailSlot failed. exMsg=" + ex.Message);
                    Logger.Log.ErrorException("CreateMailSlot failed.", ex);
                }
            }
        }

        public void Run()
        {
            while (true)
            {
                try
                {
                    // Checked before blocking so that a handle broken in the previous pass is
                    // replaced before waiting for more messages.
                    VerifyMailslotIsValid();

                    // Wait for a message to arrive
                    m_hLogEvent.WaitOne();

                    // Wait for event. Then proceed on with reading messages
                    while (!m_mailslot.IsEmpty)
                    {
                        int msgSize = (int)m_mailslot.NextMessageSize;
                        // A zero-size message has to be skipped explicitly; otherwise IsEmpty
                        // would stay false and the inner loop would never advance.
                        if (msgSize > 0)
                        {
                            // Get message
                            ProxyLogEntry msg = new ProxyLogEntry();

                            // A failed read triggers the mailslot check, and the inner loop then
                            // tests IsEmpty again on the possibly recreated mailslot.
                            if (msg.Read(m_mailslot, msgSize))
                            {
                                // Send message to NLog
                                NLog.Logger logger = LogManager.GetLogger(msg.LoggerName);
                                LogEventInfo logEventInfo = ConvertLogEntryToLogEventInfo(msg);
                                logger.Log(logEventInfo);
                            }
                            else
                            {
                                // Failed to read from mailslot - lost connection? Recreate.
                                VerifyMailslotIsValid();
                            }
                        }
                        else
                        {
                            // Empty message, discard it
                            m_mailslot.SkipMsg();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Swallowing the exception keeps the thread alive, so the outer loop resumes
                    // with a new mailslot check.
                    NativeMethods.OutputDebugString("Exception occured in logger. exMsg=" + ex.Message);
                    Logger.Log.WarnException("Exception occured in logger: ", ex);
                }
            }
        }
    }
}
