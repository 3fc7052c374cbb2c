/*
 * Builds the list of SMTP addresses a mail will reach. Extract resolves all recipients and skips
 * those that stay unresolved or lack an address entry. ResolveRecipientMembers expands each
 * remaining entry, so distribution lists and nested groups become their individual members.
 * Addresses that fail EmailAccountHelper.IsValidEmail are dropped and duplicates removed before
 * the list is stored in the item's RecipientList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Unity;
using Redemption;
using GarbeVik.Models;
using GarbeVik.Utils;

namespace GarbeVik.Actions
{
    public class ExtractRecipients : IExtractRecipients
    {
        [Dependency]
        public IExchangeAddressBook AddressBook { get; set; }

        /// <summary>
        /// The list is built eagerly when Extract is called, not when the returned observable is
        /// subscribed; the observable only hands back the same item.
        /// </summary>
        public IObservable<IWDMailItem> Extract(IWDMailItem wdMailItem)
        {
            wdMailItem.RecipientList = ExtractAllRecipients(wdMailItem.Item);
            Logger.Log.Debug("ExtractRecipients::{0} recipients are added in total", wdMailItem.RecipientList.Count);

            return Observable.Return(wdMailItem);
        }

        IList<string> ExtractAllRecipients(RDOMail rdoMail)
        {
            IList<string> recipients = new List<string>();

            var rdoRecipientCol = rdoMail.Recipients;
            // ResolveAll runs before the loop so that each recipient's Resolved flag and
            // AddressEntry reflect an attempted lookup.
            rdoRecipientCol.ResolveAll(Type.Missing, Type.Missing);

            foreach (RDORecipient recipient in rdoRecipientCol.Cast<RDORecipient>())
            {
                if (!recipient.Resolved)
                {
                    Logger.Log.Warn("ExtractRecipients::recipient.Resolve() failed. Recipient's Name={0}, SMTPAddress={1}, Type={2}", recipient.Name, recipient.SMTPAddress, recipient.Type);
                    continue;
                }

                var rdoAddressEntry = recipient.AddressEntry;
                if (rdoAddressEntry == null)
                {
                    Logger.Log.Warn("ExtractRecipients::recipient.AddressEntry failed. Recipient's Name={0}, SMTPAddress={1}, Type={2}", recipient.Name, recipient.SMTPAddress, recipient.Type);
                    continue;
                }

                foreach (var rdoAddress in ResolveRecipientMembers(rdoAddressEntry))
                {
                    if (string.IsNullOrEmpty(rdoAddress)
                        || !EmailAccountHelper.IsValidEmail(rdoAddress))
                    {
                        continue;
                    }

                    recipients.Add(rdoAddress);
                }
            }
            // Distinct compares strings exactly. An address reached through two groups appears
            // once, while addresses that differ only in letter case are both kept.
            return recipients.Distinct().ToList();
        }

        /// <summary>
        /// Lazily yields one address per leaf entry as the caller enumerates. A leaf is an entry
        /// whose Members is null; any entry with members is treated as a group, and its members are
        /// queued. Leaves are not deduplicated here.
        /// </summary>
        IEnumerable<string> ResolveRecipientMembers(RDOAddressEntry recipientAddressEntry)
        {
            // imitate breath-first search to extract all individual recipient entity from possible recursive structure
            var toBeProcessedEntry = new Queue<RDOAddressEntry>();
            // Groups already expanded are remembered by entry ID, so a group that contains itself,
            // directly or through another group, is expanded only once.
            var visitedGroups = new HashSet<string>();
            toBeProcessedEntry.Enqueue(recipientAddressEntry);

            while (toBeProcessedEntry.Count > 0)
            {
                var recipientEntry = toBeProcessedEntry.Dequeue();
                var nestedRecipients = recipientEntry.Members;
                if (nestedRecipients == null)
                {
                    var recipientType = recipientEntry.Type;
                    var rdoRecipientName = recipientEntry.Name;
                    var rdoRecipientSMTPAddress = recipientEntry.SMTPAddress;
                    // Only a leaf with a name but no SMTP address is looked up. An EX entry is
                    // resolved by name through the address book, falling back to the name itself
                    // when nothing is found; other types use the name directly. The caller's
                    // validity check then decides whether that fallback is kept.
                    if (rdoRecipientName.Length > 0 && rdoRecipientSMTPAddress.Length == 0)
                    {
                        if (recipientType == "EX")
                        {
                            var exchUser = AddressBook.ResolveExchangeAccount(rdoRecipientName);
                            rdoRecipientSMTPAddress = exchUser == null ? rdoRecipientName : exchUser.SMTPAddress;
                        }
                        else
                        {
                            rdoRecipientSMTPAddress = rdoRecipientName;
                        }
                    }

                    Logger.Log.Debug("ExtractRecipients::adding Recipient's email: {0}", rdoRecipientSMTPAddress);
                    yield return rdoRecipientSMTPAddress;
                }
                else
                {
                    var groupId = recipientEntry.EntryID;
                    // Example: group G holds user U and group H, and H holds G. G is expanded, U
                    // is yielded, H is expanded, and the second G is skipped. Groups with an empty
                    // EntryID are not tracked and are expanded each time they appear.
                    if (!string.IsNullOrEmpty(groupId) && !visitedGroups.Add(groupId))
                    {
                        continue;
                    }

                    Logger.Log.Debug("ExtractRecipients::group detected count={0}", nestedRecipients.Count);
                    var rdoAddressEntries = nestedRecipients.Cast<RDOAddressEntry>().ToList();
                    rdoAddressEntries.ForEach(member => toBeProcessedEntry.Enqueue(member));
                }
            }
        }
    }
}
