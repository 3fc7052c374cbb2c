/*
 * Exposes the selection of a given Word Application as an observable of Selection objects. Each
 * call returns a separate stream for the application passed in.
 */
using System;
using System.Reactive;
using GarbeVik.Utils;

namespace GarbeVik.Events
{
    using Application = Microsoft.Office.Interop.Word.Application;
    using Selection = Microsoft.Office.Interop.Word.Selection;

    public interface IWordSelectionEvent
    {
        IObservable<Selection> ListenOn(Application app);
    }
}
