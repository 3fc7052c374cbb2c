/*
 * Uploads the attachments of a mail item that should be protected or are large-file attachments,
 * then stores the results on the item. Each one gets a local path, is paired with a sender address
 * resolved from the mail's account, and is sent to the upload API. The uploads are merged and
 * collected into AttachmentList, and the observable then emits the same mail item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Unity;
using Redemption;
using System.Reactive;
using System.Reactive.Linq;
using GarbeVik.Api;
using GarbeVik.Forms;
using GarbeVik.Models;
using GarbeVik.Policies;
using GarbeVik.Properties;
using GarbeVik.Settings;
using GarbeVik.Utils;

namespace GarbeVik.Actions
{
    public class UploadMailAttachments : IUploadMailAttachments
    {
        [Dependency]
        public IDalmeDexApi DalmeDexApi { get; set; }

        [Dependency]
        public IFileTypeManager FileTypeManager { get; set; }

        [Dependency]
        public ITemporaryFileFactory TemporaryFileFactory { get; set; }

        [Dependency]
        public IOutlookAccountsManager OutlookAccounts { get; set; }

        [Dependency]
        public ISettingsController SettingsController { get; set; }

        public IObservable<IWDMailItem> Upload(IWDMailItem wdMailItem)
        {
            Logger.Log.Info("Uploading {0} attachments for mail item", wdMailItem.Item.Attachments.Count);

            // ToList enumerates the attachment collection once, when Upload is called, not on
            // subscription.
            return ((IEnumerable)wdMailItem.Item.Attachments)
                .Cast<RDOAttachment>()
                .Where(attachment => FileTypeManager.ShouldProtect(attachment) ||
                                     FileTypeManager.IsLargeFileAttachment(attachment))
                .ToList()
                .ToObservable()
                .Select(attachmentItem =>
                {
                    // Evaluated per attachment before the sender is resolved, so a temporary copy
                    // is written even if that lookup fails.
                    var attachmentPath = GetAttachmentPath(attachmentItem);
                    return
                             from senderAddress in GetSenderAddress(wdMailItem)
                             from uploadInfo in
                                 DalmeDexApi.UploadAttachment(senderAddress, attachmentItem.FileName, attachmentPath, wdMailItem)
                             select (IWDAttachment)new WDAttachment(attachmentItem)
                                   { FilePath = attachmentPath, UploadInfo = uploadInfo };
                })
                .Merge()
                .ToList()
                .Do(attachmentList => wdMailItem.AttachmentList = attachmentList)
                .Select(_ => wdMailItem);
         }

        /// <summary>
        /// A large-file attachment's trimmed text is taken as its path; any other attachment is
        /// saved to a new temporary file, whose path is returned.
        /// </summary>
        private string GetAttachmentPath(RDOAttachment attachment)
        {
            var retVal = string.Empty;
            if (FileTypeManager.IsLargeFileAttachment(attachment))
            {
                retVal = attachment.AsText.Trim();
            }
            else
            {
                retVal = TemporaryFileFactory.Create(attachment.FileName, null);
                attachment.SaveAsFile(retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Uses the mail's account index, or the default Outlook account's ID when the mail has no
        /// account. That number must have an address in the settings; failures are returned as
        /// error observables, so they surface on subscription.
        /// </summary>
        private IObservable<string> GetSenderAddress(IWDMailItem wdMailItem)
        {
            var account = wdMailItem.Item.Account;
            int accountId;
            if (account == null)
            {
                var accountInfo = OutlookAccounts.GetDefaultAccount();
                if (accountInfo == null)
                {
                    Logger.Log.Fatal("No Outlook accounts registered!");
                    return Observable.Throw<string>(new Exception("No Outlook accounts registered"));                    
                }

                accountId = accountInfo.ID;
            }
            else
            {
                accountId = account.Index;
            }

            string senderAddress = null;
            if (!SettingsController.DalmeDexOutlookEmails.TryGetValue(accountId, out senderAddress))
            {
                Logger.Log.Fatal("Sender's address on the mail item is not configured to send protected");
                return Observable.Throw<string>(new Exception("Sender's address on the mail item is not configured to send protected"));
            }

            return Observable.Return(senderAddress);
        }
    }
}
