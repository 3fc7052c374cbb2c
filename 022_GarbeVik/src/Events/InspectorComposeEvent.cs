/*
 * Turns an Outlook inspector into a stream with one UIMailEvent for its mail item, which ends when
 * the inspector closes. An inspector whose current item is not a mail item, or has already been
 * sent, gives an empty stream.
 */
using System;
using System.Reactive.Linq;
using UI = Microsoft.Office.Interop.Outlook;
using Redemption;
using GarbeVik.Models;

namespace GarbeVik.Events
{
    public class InspectorComposeEvent : IInspectorComposeEvent
    {
        public IObservable<UIMailEvent> ListenOn(UI.Inspector insp)
        {
            var item = insp.CurrentItem as UI.MailItem;
            
            if(item == null || item.Sent)
            {
                return Observable.Empty<UIMailEvent>();
            }
            var safeInspector = RedemptionApi.AsSafeItem(insp);

            return Observable.Never<UIMailEvent>()
            .StartWith(new UIMailEvent()
            {
                Inspector = RedemptionApi.AsSafeItem(insp),
                Item = RedemptionApi.AsSafeItem(((UI._Inspector)insp).CurrentItem as UI.MailItem)
            })
            .TakeUntil(Observable.FromEvent<UI.InspectorEvents_10_CloseEventHandler, UI.InspectorEvents_10_Event>(
                handler => () => handler(null),
                handler => { ((UI.InspectorEvents_10_Event)insp).Close += handler; },
                handler => { ((UI.InspectorEvents_10_Event)insp).Close -= handler; }
            ));
        }
    }
}
