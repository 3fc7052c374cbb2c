/*
 * Takes an existing UIMailEvent stream and returns a derived stream of the same type, so it chains
 * after the compose-event streams.
 */
using System;
using System.Reactive;
using GarbeVik.Models;
using GarbeVik.Utils;

namespace GarbeVik.Events
{
    public interface IMailSendEvent
    {
        IObservable<UIMailEvent> ListenOn(IObservable<UIMailEvent> mailItemStream);
    }
}
