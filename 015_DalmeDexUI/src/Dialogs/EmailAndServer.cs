/*
 * Pairs an email with a server name and compares pairs case-insensitively on both fields, so they
 * can serve as set or dictionary keys; two empty exception types are declared alongside.
 */
using System;
using System.Collections.Generic;


namespace DalmeDex.UI.Dialogs
{
    public class EmailAndServer
    {
        public string Email;
        public string Server;

        public EmailAndServer(string email, string server)
        {
            this.Email = email;
            this.Server = server;
        }
    }

    class NoSubdomainsAvailableException : Exception
    {

    }

    class NoDeviceIdException : Exception
    {
    }

    class EmailAndServerComparer : IEqualityComparer<EmailAndServer>
    {
        public bool Equals(EmailAndServer x, EmailAndServer y)
        {
            if (x.Email.Equals(y.Email, StringComparison.InvariantCultureIgnoreCase) &&
                x.Server.Equals(y.Server, StringComparison.InvariantCultureIgnoreCase))
                return true;
            return false;
        }

        public int GetHashCode(EmailAndServer eas)
        {
            // Lowercasing the joined text makes pairs that differ only in letter case hash alike,
            // e.g. "A@x"+"Srv" and "a@x"+"srv".
            return (eas.Email + eas.Server).ToLower().GetHashCode();
        }
    }
}
