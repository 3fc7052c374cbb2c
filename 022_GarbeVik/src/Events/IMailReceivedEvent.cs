/*
 * Publishes incoming mail as a stream of Redemption RDOMail objects rather than as Outlook interop
 * items.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using NLog;
using Redemption;
using GarbeVik.Models;
using EventHandler = System.EventHandler;
using Exception = System.Exception;
namespace GarbeVik.Events
{
    public interface IMailReceivedEvent
    {
        IObservable<RDOMail> Listen();
    }
}
