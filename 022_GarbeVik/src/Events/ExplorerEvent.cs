/*
 * Streams Outlook explorers: the explorer active when Listen is called, if there is one, then each
 * new explorer. Publish and RefCount let concurrent subscribers of one returned stream share a
 * single NewExplorer handler, attached on the first subscription and removed after the last. Each
 * Listen call builds its own stream.
 */
using Unity;
using Microsoft.Office.Interop.Outlook;
using System;
using System.Linq;
using System.Reactive.Linq;

namespace GarbeVik.Events
{
    public class ExplorerEvent : IExplorerEvent
    {

        [Dependency]
        public Microsoft.Office.Interop.Outlook._Application App { get; set; }

        public IObservable<Explorer> Listen()
        {

            var stream = Observable.FromEvent<ExplorersEvents_NewExplorerEventHandler, Explorer>(handler => {
                App.Explorers.NewExplorer += handler;
            }, 
            handler => { 
                App.Explorers.NewExplorer -= handler;
            })
            .StartWith(App.ActiveExplorer())
            .Where(explorer => explorer != null)
            .Publish()
            .RefCount();

            return stream;
        }
    }
}
