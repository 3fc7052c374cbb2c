/*
 * Turns the Redemption session's new-mail notifications into an observable of mail items, looking
 * each one up by the entry ID the event carries.
 */
using System;
using Unity;
using System.Reactive.Disposables;
using Redemption;
using System.Reactive.Linq;

namespace GarbeVik.Events
{
    public class MailReceivedEvent : IMailReceivedEvent
    {
        [Dependency]
        public RDOSession RDOSession { get; set; }

        public IObservable<RDOMail> Listen()
        {
            // RDOSession must already be injected when this is subscribed, since the handler
            // lambdas read it on attach and on each event.
            return Observable
                .FromEvent<IRDOSessionEvents_OnNewMailEventHandler, RDOMail>(
                    streamNext => (entryId) => streamNext(RDOSession.GetMessageFromID(entryId)),
                    handler => RDOSession.OnNewMail += handler,
                    handler => RDOSession.OnNewMail -= handler);
        }
    }
}
