/*
 * Turns one Outlook Inspector into a flat stream of UIMailEvent values, unlike the Explorer
 * variant, which nests its streams.
 */
using System;
using System.Reactive;
using GarbeVik.Models;
using GarbeVik.Utils;

namespace GarbeVik.Events
{
    using O = Microsoft.Office.Interop.Outlook;
    using SR = System.Reactive;

    public interface IInspectorComposeEvent
    {
        IObservable<UIMailEvent> ListenOn(O.Inspector insp);
    }
}
