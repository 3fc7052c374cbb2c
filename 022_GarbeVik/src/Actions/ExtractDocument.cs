/*
 * Gets the Word Document behind an Outlook mail editor as an observable. For an explorer it
 * prefers the active inline reply, and otherwise uses the inspector of the first selected item.
 * For an inspector it reads WordEditor directly. When no document is available yet, it listens to
 * the explorer's SelectionChange or the inspector's Activate event and emits the first non-null
 * document; Take(1) then completes the stream and detaches the handler. Results that are ready at
 * once come from Observable.Return, so callers subscribe the same way in every case.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.Word;

namespace GarbeVik.Actions
{
    public class ExtractDocument : IExtractDocument
    {
        public IObservable<Document> Extract(Explorer explorer)
        {
            Document doc = null;
            var isReply = false;
            // The property is looked up by reflection, so an explorer whose type lacks
            // ActiveInlineResponse is treated as having no inline reply instead of failing.
            var inlineResponse = explorer.GetType().GetProperty("ActiveInlineResponse");
            if (inlineResponse != null)
            {
                isReply = inlineResponse.GetValue(explorer) != null;
            }
            if (isReply)
            {
                doc = explorer.GetType().GetProperty("ActiveInlineResponseWordEditor").GetValue(explorer) as Document;
            }
            else
            {
                Microsoft.Office.Interop.Outlook.Selection selection = null;
                try
                {
                    selection = explorer.Selection;
                }
                catch (COMException) { }

                // this case may happen if a quick click to open re-reading for an open
                // item before the message is ready for inspection
                if (selection == null || selection.Count == 0)
                {
                    // FromEvent attaches the handler only when subscribed. Each event re-reads
                    // explorer.Selection rather than reusing the empty selection captured above.
                    return Observable.FromEvent<ExplorerEvents_10_SelectionChangeEventHandler, Document>(
                            streamNext =>
                                () => streamNext.Invoke(ExtractFromSelection(explorer.Selection)),
                            eventHandler => explorer.SelectionChange += eventHandler,
                            eventHandler => explorer.SelectionChange -= eventHandler
                        )
                        .Where(document => document != null)
                        .Take(1);
                }

                doc = ExtractFromSelection(selection);
            }

            // On this path doc can be null when the selected item has no inspector or reading it
            // throws; only the event paths filter out nulls.
            return Observable.Return(doc); // single value
        }

        public IObservable<Document> Extract(Inspector inspector)
        {
            Document doc = null;
            try
            {
                doc = inspector.WordEditor as Document;
                if (doc != null)
                {
                    return Observable.Return(doc);// single value
                }
            }
            catch (COMException) { }

            // Inspector also has an Activate method, so the event is reached through the events
            // interface to avoid the name clash.
            InspectorEvents_10_Event inspectorEvents = inspector;
            // this assumes there is no documents in the inspector and will set the document when its available /activated
            return Observable.FromEvent<InspectorEvents_10_ActivateEventHandler, Document>(
                            streamNext =>
                                () => streamNext.Invoke(inspector.WordEditor as Document),
                            eventHandler => inspectorEvents.Activate += eventHandler,
                            eventHandler => inspectorEvents.Activate -= eventHandler
                        )
                        .Where(document => document != null)
                        .Take(1);
        }

        private Document ExtractFromSelection(Microsoft.Office.Interop.Outlook.Selection selection)
        {
            if (selection == null || selection.Count == 0)
            {
                return null;
            }

            try
            {
                var selectedItem = selection[1];// the COM api of Outlook starts with index 1
                // Selected items are typed as object, so GetInspector is read late-bound; any
                // failure here falls through to the null return.
                var insp = selectedItem.GetType().InvokeMember("GetInspector", BindingFlags.GetProperty, null, selection[1], null) as Inspector;
                if (insp != null)
                {
                    return insp.WordEditor as Document;
                }
            }
            catch (System.Exception) { }

            return null;
        }
    }
}
