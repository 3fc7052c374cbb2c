// Stand-in for Redemption's accounts and address book objects (Outlook Redemption), not the
// vendor's code: lists that a host fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Redemption
{
    public enum rdoAccountCategory
    {
        acMail,
        acStore,
        acAddressBook
    }

    public class RDOAccount
    {
        public int ID { get; set; }
        /// <summary>Position of the account in the profile's order.</summary>
        public int Index { get; set; }
        public string Name { get; set; }
        public string SMTPAddress { get; set; }
        public string UserName { get; set; }
        public rdoAccountCategory Category { get; set; } = rdoAccountCategory.acMail;
    }

    public class RDOAccounts : IEnumerable
    {
        private readonly List<RDOAccount> m_Items;

        public RDOAccounts() : this(new List<RDOAccount>())
        {
        }

        private RDOAccounts(List<RDOAccount> items)
        {
            m_Items = items;
        }

        public int Count { get { return m_Items.Count; } }

        public RDOAccount Add(RDOAccount account)
        {
            m_Items.Add(account);
            return account;
        }

        /// <summary>The accounts of one category, in the profile's order.</summary>
        public RDOAccounts GetOrder(rdoAccountCategory category)
        {
            return new RDOAccounts(m_Items.Where(a => a.Category == category).OrderBy(a => a.Index).ToList());
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.ToList().GetEnumerator();
        }
    }

    public class RDOAddressEntry
    {
        public string Name { get; set; }
        public string SMTPAddress { get; set; } = string.Empty;
        /// <summary>Address type: "SMTP", or "EX" for an Exchange entry.</summary>
        public string Type { get; set; } = "SMTP";
        /// <summary>The entry's address-book ID: its own, the same on every read.</summary>
        public string EntryID { get; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
        /// <summary>The members of a distribution list; null for a single address.</summary>
        public RDOAddressEntries Members { get; set; }
    }

    public class RDOAddressEntries : IEnumerable
    {
        public List<RDOAddressEntry> Items { get; } = new List<RDOAddressEntry>();

        public int Count { get { return Items.Count; } }

        public IEnumerator GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }
    }

    public class RDOAddressBook
    {
        public List<RDOAddressEntry> Entries { get; } = new List<RDOAddressEntry>();

        /// <summary>The entry whose name or SMTP address matches, or null.</summary>
        public RDOAddressEntry ResolveName(string name)
        {
            return Entries.FirstOrDefault(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? Entries.FirstOrDefault(e => string.Equals(e.SMTPAddress, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
