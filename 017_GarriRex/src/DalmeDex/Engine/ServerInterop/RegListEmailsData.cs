/*
 * Holds one registration list entry: user type, email, name, server, and verified and notify
 * flags, all settable after construction. The class is also its own equality comparer. Two entries
 * match when email and server both match, ignoring case, and the hash uses the same lowercased
 * pair so matching entries hash alike. CompareTo orders by email alone.
 */
using System;
using System.Collections.Generic;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ServerInterop
{
     public class RegListEmailsData : IEqualityComparer<RegListEmailsData>
    {
        private UserType m_type;
        private string m_email;
        private string m_name;
        private string m_server;
        private bool m_Verified;
        private bool m_Notify;

        public RegListEmailsData(UserType type, string email, string name, string server, bool verified, bool notify)
        {
            m_type = type;
            m_name = name;
            m_email = email;
            m_server = server;
            m_Verified = verified;
            m_Notify = notify;
        }

        /// <summary>
        /// Leaves the strings null, so Email, and for Equals also Server, must be set before
        /// comparing.
        /// </summary>
        public RegListEmailsData()
        { }

        public UserType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string Email
        {
            get { return m_email; }
            set { m_email = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Server
        {
            get { return m_server; }
            set { m_server = value; }
        }

        public bool Verified
        {
            get { return m_Verified; }
            set { m_Verified = value; }
        }

        public bool Notify
        {
            get { return m_Notify; }
            set { m_Notify = value; }
        }

        public int CompareTo(RegListEmailsData other)
        {
            // Ignores server, so entries that Equals treats as different can still compare as 0.
            return m_email.ToLower().CompareTo(other.Email.ToLower());
        }

        bool IEqualityComparer<RegListEmailsData>.Equals(RegListEmailsData x, RegListEmailsData y)
        {
            // Case is ignored on both parts: email "ABC" with server "Srv" equals "abc" with
            // "srv".
            return x.m_email.Equals(y.m_email, StringComparison.InvariantCultureIgnoreCase) &&
                x.m_server.Equals(y.m_server, StringComparison.InvariantCultureIgnoreCase);
        }

        int IEqualityComparer<RegListEmailsData>.GetHashCode(RegListEmailsData obj)
        {
            // Lowercasing the joined pair keeps hashes equal whenever Equals returns true.
            return (obj.m_email + "-" + obj.m_server).ToLower().GetHashCode();
        }
    }
}
