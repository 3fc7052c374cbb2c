/*
 * Watches the Send event of every mail item that arrives on a stream of UI mail events. When the
 * mail filter says the item can be protected, it cancels the send and emits that event instead.
 * Handlers are attached per item through SelectMany, and all output stops once the source stream
 * completes.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Unity;
using System.Reactive.Concurrency;
using Microsoft.Office.Interop.Outlook;
using GarbeVik.Models;
using GarbeVik.Policies;

namespace GarbeVik.Events
{
    public class MailSendEvent : IMailSendEvent
    {
        [Dependency]
        public IMailFilter MailFilter { get; set; }

        [Dependency("MainThreadScheduler")]
        public IScheduler MainThreadScheduler { get; set; }

        public IObservable<UIMailEvent> ListenOn(IObservable<UIMailEvent> mailItemStream)
        {
            // Publish with RefCount lets the SelectMany and the TakeUntil trigger share one
            // subscription to the source.
            var publishedMailItemStream = mailItemStream
                .Publish()
                .RefCount();

            // TakeUntil ends the output when the source completes, because LastOrDefaultAsync
            // fires on that completion; the one-tick DelaySubscription subscribes this trigger
            // after the SelectMany.
            return publishedMailItemStream
                .SelectMany(mailEvent =>
                {
                    var mailItem = mailEvent.MailItem;

                    return Observable
                        .FromEvent<ItemEvents_10_SendEventHandler, UIMailEvent>(
                            streamNext => (ref bool cancel) => { 
                                if (MailFilter.CanProtect(mailItem))
                                {
                                    // Setting cancel stops the original send before the event is
                                    // passed downstream.
                                    cancel = true;
                                    streamNext(mailEvent);
                                }
                            },
                            eventHandler => mailItem.Send += eventHandler,
                            eventHandler => mailItem.Send -= eventHandler);
                })
                .TakeUntil(publishedMailItemStream.DelaySubscription(new TimeSpan(1), MainThreadScheduler).LastOrDefaultAsync());
        }
    }
}
