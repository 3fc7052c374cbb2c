/*
 * Streams Outlook inspectors: the active one, if any, then each new one. The stream is built on
 * the first Listen call and kept, so later calls share it and its single NewInspector handler. The
 * active inspector is read only at that first call, and StartWith emits that same value whenever
 * RefCount reconnects.
 */
using Unity;
using Microsoft.Office.Interop.Outlook;
using System;
using System.Reactive.Linq;

namespace GarbeVik.Events
{
    public class InspectorEvent : IInspectorEvent
    {
        [Dependency]
        public Microsoft.Office.Interop.Outlook._Application App { get; set; }

        private IObservable<Inspector> stream;
        public IObservable<Inspector> Listen()
        {
            if(this.stream == null) {
                this.stream = Observable.FromEvent<InspectorsEvents_NewInspectorEventHandler, Inspector>(handler => {
                    App.Inspectors.NewInspector += handler;
                }, 
                handler => { 
                    App.Inspectors.NewInspector -= handler;
                })
                 .StartWith(App.ActiveInspector())
                 .Where(inspector => inspector != null)
                 .Publish()
                 .RefCount();
            }
            return this.stream;
        }
    }
}
