namespace LeanManagedUtils.Logging
{
    using System;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Threading;

    /// <summary>
    /// The two ends of the out-of-process log: writers (ProxyLogger) put ProxyLogEntry records in
    /// the "wdlogpipe" mailslot and set the log event; the engine's reader waits on that event
    /// and drains the mailslot.
    /// </summary>
    public abstract class AbstractMailslotLogger
    {
        protected const string LogMailslotName = "wdlogpipe";
        protected const string LogEventName = "wdlogevent";

        protected MailSlot m_mailslot;
        protected EventWaitHandle m_hLogEvent;

        protected bool IsXP
        {
            get { return InstallInfo.IsXP; }
        }

        /// <summary>
        /// The reader creates the named event (create), writers open it. Below Vista (isXP) it
        /// gets no security. Named events are not shared between processes off Windows: there the
        /// event is the one the mailslot's receiving transport sets in this process.
        /// </summary>
        protected void InitializeEvent(bool isXP, bool create)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                m_hLogEvent = MailSlot.ArrivalEvent(LogMailslotName);
                return;
            }

            if (!create)
            {
                m_hLogEvent = EventWaitHandle.OpenExisting(LogEventName, EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize);
                return;
            }

            if (isXP)
            {
                m_hLogEvent = new EventWaitHandle(false, EventResetMode.AutoReset, LogEventName);
                return;
            }

            EventWaitHandleSecurity security = new EventWaitHandleSecurity();
            security.AddAccessRule(new EventWaitHandleAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize, AccessControlType.Allow));
            bool createdNew;
            m_hLogEvent = new EventWaitHandle(false, EventResetMode.AutoReset, LogEventName, out createdNew, security);
            UACUtils.SetLowIntegrityLevel(m_hLogEvent.SafeWaitHandle, "S:(ML;;NW;;;LW)");
        }

        /// <summary>
        /// Writers open the existing mailslot; the reader overrides this to create it.
        /// </summary>
        protected virtual void InitializeMailslot(bool skipSecurity)
        {
            m_mailslot = MailSlot.Open(LogMailslotName);
        }
    }
}
