using System;
using System.Collections.Generic;

namespace DalmeDex.Engine.ManagedInterfaces
{
    [Serializable]
    public class EmailEntry : IEqualityComparer<EmailEntry>
    {
        public String Name;
        public String Address;
        public bool Equals(EmailEntry x, EmailEntry y)
        {
            // Throws if either entry or its Address is null.
            return x.Address.Equals(y.Address, StringComparison.InvariantCultureIgnoreCase);
        }

        public int GetHashCode(EmailEntry obj)
        {
            // Lowercasing keeps the hash consistent with the case-insensitive Equals above.
            return obj.Address.ToLower().GetHashCode();
        }
    }
}
