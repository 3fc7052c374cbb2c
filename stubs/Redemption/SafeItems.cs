// Stand-in for Redemption's Safe* wrappers (SafeExplorer, SafeInspector, SafeMailItem), not the
// vendor's code: each wraps an Outlook stand-in object set in Item.
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class SafeMailItem
    {
        public object Item { get; set; }
    }

    public class SafeInspector
    {
        public object Item { get; set; }

        /// <summary>Closes the inspector window.</summary>
        public void Close()
        {
            var inspector = Item as Outlook.InspectorClass;
            if (inspector != null)
            {
                inspector.RaiseClose();
            }
        }
    }

    public class SafeExplorer
    {
        public object Item { get; set; }

        /// <summary>Discards the inline reply open in the explorer.</summary>
        public void ActiveInlineResponseDiscard()
        {
            var explorer = Item as Outlook.ExplorerClass;
            if (explorer != null)
            {
                explorer.CloseInlineResponse();
            }
        }
    }
}
