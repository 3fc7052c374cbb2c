/*
 * Runs the send pipeline for one mail: wrap it in WDMailItem, collect recipients, upload
 * attachments, inject links to them, strip the attachments, then send. Steps that return
 * observables are chained with SelectMany and synchronous ones with Select, so nothing runs until
 * subscription. An empty step, such as a failed save during link injection, stops the chain before
 * stripping and sending.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Unity;
using Redemption;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    public class SendSecuredEmail : ISendSecuredEmail
    {
        [Dependency]
        public IExtractRecipients ExtractRecipients { get; set; }

        [Dependency]
        public IUploadMailAttachments UploadMailAttachments { get; set; }

        [Dependency]
        public IInjectMailAttachmentLinks InjectMailAttachmentLinks { get; set; }

        [Dependency]
        public IStripAttachments StripAttachments { get; set; }

        [Dependency]
        public ISendMail SendMail { get; set; }

        public IObservable<Unit> Process(RDOMail rdoMail)
        {
            IWDMailItem wdMail = new WDMailItem(rdoMail);
            return Observable.Return(wdMail)
                .SelectMany(outboxMail => ExtractRecipients.Extract(outboxMail))
                .SelectMany(outboxMail => UploadMailAttachments.Upload(outboxMail))
                .SelectMany(uploadedMail => InjectMailAttachmentLinks.Inject(uploadedMail))
                .Select(injectedMail => StripAttachments.Remove(injectedMail))
                .Select(strippedMail => SendMail.Send(strippedMail));
        }
    }
}
