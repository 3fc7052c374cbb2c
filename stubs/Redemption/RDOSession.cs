// Stand-in for Redemption's RDOSession (the MAPI session object of Outlook Redemption), not the
// vendor's code: an in-memory message store with the default folders, the profile's accounts and
// an address book, over the Outlook stand-in's items. A host fills Accounts and AddressBook.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public enum rdoDefaultFolders
    {
        olFolderInbox,
        olFolderOutbox,
        olFolderSentMail,
        olFolderDrafts
    }

    public delegate void IRDOSessionEvents_OnNewMailEventHandler(string EntryIDs);

    public class RDOSession
    {
        private readonly Dictionary<rdoDefaultFolders, RDOFolder> m_Folders = new Dictionary<rdoDefaultFolders, RDOFolder>();
        private readonly Dictionary<string, RDOMail> m_Messages = new Dictionary<string, RDOMail>(StringComparer.OrdinalIgnoreCase);

        public RDOSession()
        {
            Store = new RDOStore();
            foreach (rdoDefaultFolders folder in Enum.GetValues(typeof(rdoDefaultFolders)))
            {
                m_Folders[folder] = new RDOFolder(folder.ToString().Substring("olFolder".Length));
            }
        }

        /// <summary>The Outlook session this one was opened on.</summary>
        public object MAPIOBJECT { get; set; }
        public RDOStore Store { get; private set; }
        public RDOAccounts Accounts { get; } = new RDOAccounts();
        public RDOAddressBook AddressBook { get; } = new RDOAddressBook();

        public event IRDOSessionEvents_OnNewMailEventHandler OnNewMail;

        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType)
        {
            return m_Folders[folderType];
        }

        public RDOMail GetMessageFromID(string entryID)
        {
            RDOMail mail;
            if (!m_Messages.TryGetValue(entryID, out mail))
            {
                throw new COMException("No message with EntryID " + entryID);
            }
            return mail;
        }

        /// <summary>
        /// Opens the stored message behind an Outlook item. The item must have been saved (it then
        /// has an EntryID); the message holds the item's body, recipients and attachments as saved.
        /// </summary>
        public object GetRDOObjectFromOutlookObject(object outlookObject, object getFromStore)
        {
            var item = outlookObject as Outlook.MailItemClass;
            if (item == null)
            {
                throw new COMException("Not an Outlook item of this session: " + outlookObject);
            }
            if (item.EntryID == null)
            {
                throw new COMException("The item has not been saved");
            }

            RDOMail mail;
            if (!m_Messages.TryGetValue(item.EntryID, out mail))
            {
                mail = new RDOMail(this, item.EntryID);
                mail.Move(GetDefaultFolder(rdoDefaultFolders.olFolderDrafts));
                m_Messages[item.EntryID] = mail;
            }
            mail.HTMLBody = item.HTMLBody;
            mail.Subject = item.Subject;
            mail.Account = item.SendUsingAccount == null ? null
                : Accounts.Cast<RDOAccount>().FirstOrDefault(a => a.Name == item.SendUsingAccount.DisplayName);
            mail.Recipients.Clear();
            foreach (var recipient in item.Recipients)
            {
                mail.Recipients.Add(recipient);
            }
            mail.Attachments.Clear();
            foreach (var attachment in item.AttachmentItems.Items)
            {
                mail.Attachments.Add(attachment.FileName, attachment.DisplayName, attachment.Content);
            }
            return mail;
        }

        /// <summary>Host side: a message arrives in the Inbox.</summary>
        public RDOMail DeliverNewMail(string subject, string htmlBody)
        {
            var mail = new RDOMail(this, Guid.NewGuid().ToString("N").ToUpperInvariant()) { Subject = subject, HTMLBody = htmlBody };
            m_Messages[mail.EntryID] = mail;
            mail.Move(GetDefaultFolder(rdoDefaultFolders.olFolderInbox));
            OnNewMail?.Invoke(mail.EntryID);
            return mail;
        }
    }

    public class RDOStore
    {
        public int SaveCount { get; private set; }

        /// <summary>Commits pending changes of the store.</summary>
        public void Save()
        {
            SaveCount++;
        }
    }

    public class RDOFolder
    {
        public RDOFolder(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public List<RDOMail> Items { get; } = new List<RDOMail>();
    }
}
