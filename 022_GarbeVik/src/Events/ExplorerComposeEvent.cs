/*
 * Turns Outlook inline-reply events on an explorer into Rx streams. ListenOn emits one inner
 * stream for each inline response that is a mail item. Each inner stream yields a single
 * UIMailEvent at once and completes when InlineResponseClose fires. The events are reached through
 * reflection, and InlineResponseHandler supplies delegates of each event's own handler type that
 * forward into the Rx handler.
 */
using System;
using System.Reactive.Linq;
using UI = Microsoft.Office.Interop.Outlook;
using Redemption;
using GarbeVik.Models;
using System.Reactive;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace GarbeVik.Events
{
    public class ExplorerComposeEvent : IExplorerComposeEvent
    {
        public IObservable<IObservable<UIMailEvent>> ListenOn(UI.Explorer explorer)
        {
            // A null explorer, or one without an ActiveInlineResponse property, gives an empty
            // stream that completes at once.
            if(explorer == null || explorer.GetType().GetProperty("ActiveInlineResponse") == null)
            {
                return Observable.Empty<IObservable<UIMailEvent>>();
            }
            SafeExplorer safe = RedemptionApi.AsSafeItem(explorer);
            return ObserveInlineResponseEvent(explorer, "InlineResponse")
                .OfType<UI.MailItem>()
                .Select(item =>
                {
                    SafeMailItem mailItem = RedemptionApi.AsSafeItem(item);
                    // Never plus StartWith gives a stream that emits the event and then stays
                    // open; TakeUntil subscribes to a fresh close-event stream for each response.
                    return Observable.Never<UIMailEvent>()
                                .StartWith(new UIMailEvent()
                                {
                                    Explorer = safe,
                                    Item = mailItem
                                })
                                .TakeUntil(ObserveInlineResponseEvent(explorer, "InlineResponseClose"));
                });
        }
        /// <summary>
        /// Adapts the COM event signature to an Action. DelegateRef binds the public method whose
        /// name equals eventName to this instance, so InlineResponse and InlineResponseClose must
        /// keep the event names.
        /// </summary>
        protected class InlineResponseHandler
        {
            private Action<UI.MailItem> handle;
            private Delegate del;
            private Type eventHandlerType;
            private string eventName;

            public InlineResponseHandler(string eventName, Type eventHandlerType) {
                this.eventName = eventName;
                this.eventHandlerType = eventHandlerType;
            }

            public Delegate DelegateRef(Action<UI.MailItem> handle) {
                this.handle = handle;
                // The delegate is made once and reused, so RemoveEventHandler gets the same
                // instance that AddEventHandler added; handle, by contrast, is replaced on every
                // call.
                del = del ?? Delegate.CreateDelegate(eventHandlerType, this, GetType().GetMethod(eventName));
                return del;
            }

            public void InlineResponse(object item)
            {
                handle((UI.MailItem) item);
            }

            public void InlineResponseClose()
            {
                // The close event carries no item, so null goes to the handler.
                handle(null);
            }
        }
        private IObservable<object> ObserveInlineResponseEvent(UI.ExplorerEvents_10_Event explorer, string eventName)
        {
            Type explorerType = explorer.GetType();
            EventInfo inlineResponseEvent = explorerType.GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty);
            if(inlineResponseEvent != null)
            {
                InlineResponseHandler handlerContainer = new InlineResponseHandler(eventName, inlineResponseEvent.EventHandlerType);
                // The handler that Rx passes is an Action<object>, which delegate contravariance
                // lets DelegateRef accept as an Action<UI.MailItem>.
                return Observable.FromEvent<System.Action<object>, object>(
                    handle =>
                    {
                        return new Action<object>(
                            (item) =>
                            {
                                handle(item);
                            }
                        );
                    },
                    handler =>
                    {
                        inlineResponseEvent.AddEventHandler(explorer, handlerContainer.DelegateRef(handler));
                    },
                    handler =>
                    {
                        inlineResponseEvent.RemoveEventHandler(explorer, handlerContainer.DelegateRef(handler));
                    }
                );
            }
            return Observable.Empty<UI.MailItem>();
        }
    }
}
