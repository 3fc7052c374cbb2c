/*
 * Exposes Outlook Inspector windows as an observable stream, which subscribers obtain through
 * Listen.
 */
using System;
using System.Reactive;
using Microsoft.Office.Interop.Outlook;

namespace GarbeVik.Events
{
    using Inspector = Microsoft.Office.Interop.Outlook.Inspector;
    public interface IInspectorEvent
    {
        IObservable<Inspector> Listen();
    }
}
