using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ServerInterop
{
    /// <summary>
    /// Follows addresses registered on this machine that the user has not yet verified (the
    /// server sends a confirmation mail). Each is asked about often at first, then less often,
    /// and no more once it is too old, as the database settings say:
    /// EngineIsVerifiedShortIntervalLength (minutes since registration) of checks on every call,
    /// then one check per EngineIsVerifiedLongInterval (seconds) up to
    /// EngineIsVerifiedLongIntervalLength (minutes). Once the server reports the address as
    /// verified, its user and domain rows are marked verified and a session is started for it.
    /// </summary>
    public sealed class UnverifiedUsersHandler
    {
        public const string VERIFIED = "Verified";
        public const string NOT_VERIFIED = "NotVerified";

        private class PendingAddress
        {
            public string Email;
            public string Server;
            public long RegisteredUnixSeconds;
            public DateTime LastCheckUtc = DateTime.MinValue;
        }

        private static readonly UnverifiedUsersHandler m_Instance = new UnverifiedUsersHandler();

        private readonly Dictionary<string, PendingAddress> m_Pending = new Dictionary<string, PendingAddress>(StringComparer.InvariantCultureIgnoreCase);
        private readonly object m_Lock = new object();

        private long m_ShortIntervalLengthMinutes = 15;
        private long m_LongIntervalSeconds = 300;
        private long m_LongIntervalLengthMinutes = 1440;

        private UnverifiedUsersHandler()
        {
        }

        public static UnverifiedUsersHandler Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Reads the intervals and takes every unverified user of the database as registered now.
        /// </summary>
        public void Initialize()
        {
            try
            {
                long nowUnix = UnixNow();
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    m_ShortIntervalLengthMinutes = ReadInterval(dal, "EngineIsVerifiedShortIntervalLength", m_ShortIntervalLengthMinutes);
                    m_LongIntervalSeconds = ReadInterval(dal, "EngineIsVerifiedLongInterval", m_LongIntervalSeconds);
                    m_LongIntervalLengthMinutes = ReadInterval(dal, "EngineIsVerifiedLongIntervalLength", m_LongIntervalLengthMinutes);

                    DataTable unverified = dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.NotVerified, (int)UserType.SingleUser);
                    lock (m_Lock)
                    {
                        foreach (DataRow row in unverified.Rows)
                        {
                            string email = row["email"] as string;
                            string server = row["SERVER"] as string;
                            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(server))
                            {
                                continue;
                            }

                            string key = Key(email, server);
                            if (!m_Pending.ContainsKey(key))
                            {
                                m_Pending[key] = new PendingAddress { Email = email, Server = server, RegisteredUnixSeconds = nowUnix };
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to initialize the unverified users", ex);
            }
        }

        /// <summary>
        /// Starts following an address registered at the given time (Unix seconds) and asks the
        /// server about it at once. True when it is verified; result is VERIFIED, NOT_VERIFIED or
        /// the error met.
        /// </summary>
        public bool CheckUnverifiedAddress(string email, string server, long registeredUnixSeconds, out string result)
        {
            PendingAddress pending;
            lock (m_Lock)
            {
                string key = Key(email, server);
                if (!m_Pending.TryGetValue(key, out pending))
                {
                    pending = new PendingAddress { Email = email, Server = server };
                    m_Pending[key] = pending;
                }
                pending.RegisteredUnixSeconds = registeredUnixSeconds;
            }

            return CheckAddress(pending, out result);
        }

        /// <summary>
        /// Asks the server about the followed addresses that are due (all of them when force is
        /// set), and stops following those past the long interval length.
        /// </summary>
        public void CheckUnverifiedUsers(bool force)
        {
            List<PendingAddress> pendingCopy;
            lock (m_Lock)
            {
                pendingCopy = m_Pending.Values.ToList();
            }

            long nowUnix = UnixNow();
            DateTime nowUtc = DateTime.UtcNow;
            foreach (PendingAddress pending in pendingCopy)
            {
                long ageMinutes = (nowUnix - pending.RegisteredUnixSeconds) / 60;
                if (!force && ageMinutes > m_LongIntervalLengthMinutes)
                {
                    Logger.Log.Info("Stopped waiting for the verification of {0} on {1}", pending.Email, pending.Server);
                    Forget(pending);
                    continue;
                }

                bool due = force
                    || ageMinutes <= m_ShortIntervalLengthMinutes
                    || (nowUtc - pending.LastCheckUtc).TotalSeconds >= m_LongIntervalSeconds;
                if (!due)
                {
                    continue;
                }

                string result;
                CheckAddress(pending, out result);
            }
        }

        private bool CheckAddress(PendingAddress pending, out string result)
        {
            pending.LastCheckUtc = DateTime.UtcNow;
            try
            {
                ApiSession apiSession;
                Sessions.Instance.CreateSessionForService(pending.Server, pending.Email, out apiSession);
                if (!apiSession.SignInManager.IsEmailVerified(pending.Email))
                {
                    result = NOT_VERIFIED;
                    return false;
                }

                string lowerEmail = pending.Email.ToLower();
                string domain = lowerEmail.Substring(lowerEmail.IndexOf('@') + 1);
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.Registrations.UpdateRegisteredUser(lowerEmail, pending.Server, true);
                    if (dal.Registrations.IsEmailRegistered(domain, pending.Server))
                    {
                        dal.Registrations.UpdateRegisteredUser(domain, pending.Server, true);
                    }
                }

                Forget(pending);
                Logger.Log.Info("{0} on {1} is verified", pending.Email, pending.Server);

                LoginResult loginResult = Sessions.Instance.StartSessionWithDeviceId(pending.Email, pending.Server);
                Logger.Log.Info("Session start for the verified user {0}: {1}", pending.Email, loginResult);

                result = VERIFIED;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to check the verification of {0} on {1}", pending.Email, pending.Server), ex);
                result = ex.Message;
                return false;
            }
        }

        private void Forget(PendingAddress pending)
        {
            lock (m_Lock)
            {
                m_Pending.Remove(Key(pending.Email, pending.Server));
            }
        }

        private static long ReadInterval(DAL dal, string name, long fallback)
        {
            long value = dal.Settings.GetIntSysParam(name);
            return value > 0 ? value : fallback;
        }

        private static string Key(string email, string server)
        {
            return server + Sessions.SplitterChar + email;
        }

        private static long UnixNow()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }
}
