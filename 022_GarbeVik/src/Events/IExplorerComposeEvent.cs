/*
 * For one Explorer, yields a nested stream: each inner observable carries UIMailEvent values, so
 * callers flatten or switch between the inner streams.
 */
using System;
using System.Reactive;
using GarbeVik.Models;
using GarbeVik.Utils;

namespace GarbeVik.Events
{
    using O = Microsoft.Office.Interop.Outlook;

    public interface IExplorerComposeEvent
    {
        IObservable<IObservable<UIMailEvent>> ListenOn(O.Explorer explorer);
    }
}
