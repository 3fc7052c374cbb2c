// Stand-in for Redemption's RDOMail, its recipients and attachments (Outlook Redemption), not the
// vendor's code: a message of the stand-in RDOSession's in-memory store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Redemption
{
    public class RDOMail
    {
        private readonly RDOSession m_Session;

        internal RDOMail(RDOSession session, string entryID)
        {
            m_Session = session;
            EntryID = entryID;
            // A conversation index starts with a 22-byte header, written here as 44 hex digits.
            ConversationIndex = "01" + Guid.NewGuid().ToString("N").ToUpperInvariant() + DateTime.UtcNow.Ticks.ToString("X10").Substring(0, 10);
            Recipients = new RDORecipients(session);
            Attachments = new RDOAttachments();
        }

        public string EntryID { get; private set; }
        public string ConversationIndex { get; set; }
        public string Subject { get; set; }
        public string HTMLBody { get; set; }
        public RDORecipients Recipients { get; private set; }
        public RDOAttachments Attachments { get; private set; }
        public RDOAccount Account { get; set; }
        public RDOStore Store { get { return m_Session.Store; } }
        public RDOFolder Parent { get; private set; }
        public bool Sent { get; private set; }
        public int SaveCount { get; private set; }

        /// <summary>Moves the message into the folder and returns it there.</summary>
        public RDOMail Move(RDOFolder destFolder)
        {
            if (Parent != null)
            {
                Parent.Items.Remove(this);
            }
            destFolder.Items.Add(this);
            Parent = destFolder;
            return this;
        }

        public void Save()
        {
            SaveCount++;
        }

        /// <summary>Submits the message: it needs resolvable recipients, and ends in Sent Items.</summary>
        public void Send()
        {
            if (Recipients.Count == 0)
            {
                throw new COMException("The message has no recipients");
            }
            if (!Recipients.ResolveAll(false, null))
            {
                throw new COMException("Not all recipients could be resolved");
            }
            Sent = true;
            Move(m_Session.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail));
        }
    }

    public class RDORecipients : IEnumerable
    {
        private readonly RDOSession m_Session;
        private readonly List<RDORecipient> m_Items = new List<RDORecipient>();

        internal RDORecipients(RDOSession session)
        {
            m_Session = session;
        }

        public int Count { get { return m_Items.Count; } }

        public RDORecipient Add(string name)
        {
            var recipient = new RDORecipient(name);
            m_Items.Add(recipient);
            return recipient;
        }

        internal void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Resolves every recipient against the address book; text that is an SMTP address and is
        /// not in the book becomes a one-off SMTP entry. True when all are resolved.
        /// </summary>
        public bool ResolveAll(object ShowDialog, object ParentWndHandle)
        {
            foreach (var recipient in m_Items.Where(r => !r.Resolved))
            {
                var entry = m_Session.AddressBook.ResolveName(recipient.Name);
                if (entry == null && recipient.Name.IndexOf('@') > 0 && recipient.Name.IndexOf(' ') < 0)
                {
                    entry = new RDOAddressEntry { Name = recipient.Name, SMTPAddress = recipient.Name, Type = "SMTP" };
                }
                recipient.AddressEntry = entry;
            }
            return m_Items.All(r => r.Resolved);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.ToList().GetEnumerator();
        }
    }

    public class RDORecipient
    {
        internal RDORecipient(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public RDOAddressEntry AddressEntry { get; internal set; }
        public bool Resolved { get { return AddressEntry != null; } }
        public string SMTPAddress { get { return AddressEntry == null ? string.Empty : AddressEntry.SMTPAddress; } }
        public string Type { get { return AddressEntry == null ? string.Empty : AddressEntry.Type; } }
    }

    public class RDOAttachments : IEnumerable
    {
        private readonly List<RDOAttachment> m_Items = new List<RDOAttachment>();

        public int Count { get { return m_Items.Count; } }

        internal void Add(string fileName, string displayName, byte[] content)
        {
            m_Items.Add(new RDOAttachment(this, fileName, displayName, content));
        }

        internal void Clear()
        {
            m_Items.Clear();
        }

        internal void Remove(RDOAttachment attachment)
        {
            m_Items.Remove(attachment);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.ToList().GetEnumerator();
        }
    }

    public class RDOAttachment
    {
        private readonly RDOAttachments m_Parent;
        private readonly byte[] m_Content;

        internal RDOAttachment(RDOAttachments parent, string fileName, string displayName, byte[] content)
        {
            m_Parent = parent;
            FileName = fileName;
            DisplayName = displayName;
            m_Content = content;
        }

        public string FileName { get; private set; }
        public string DisplayName { get; private set; }

        /// <summary>The content read as text.</summary>
        public string AsText { get { return Encoding.UTF8.GetString(m_Content); } }

        public void SaveAsFile(string path)
        {
            File.WriteAllBytes(path, m_Content);
        }

        public void Delete()
        {
            m_Parent.Remove(this);
        }
    }
}
