/*
 * Emits the current Word selection whenever the selection changes in a window or just before a
 * right-click, merging both events from the given application into one observable.
 */
using System;
using System.Reactive.Linq;
using Microsoft.Office.Interop.Word;

namespace GarbeVik.Events
{
    public class WordSelectionEvent : IWordSelectionEvent
    {
        public IObservable<Selection> ListenOn(Application app)
        {
            // The cancel flag is never set, so this handler only reads the selection.
            var beforeRightClick = Observable
                .FromEvent<ApplicationEvents4_WindowBeforeRightClickEventHandler, Selection>(
                    streamNext => (Selection selection, ref bool cancel) => streamNext(selection),
                    eventHandler => app.WindowBeforeRightClick += eventHandler,
                    eventHandler => app.WindowBeforeRightClick -= eventHandler);

            var windowSelectionChanged = Observable
                .FromEvent<ApplicationEvents4_WindowSelectionChangeEventHandler, Selection>(
                    streamNext => (selection) => streamNext(selection),
                    eventHandler => app.WindowSelectionChange += eventHandler,
                    eventHandler => app.WindowSelectionChange -= eventHandler);

            return Observable.Merge(windowSelectionChanged, beforeRightClick);
        }
    }
}
