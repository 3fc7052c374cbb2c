/*
 * Carries the Redemption explorer, inspector and mail item for one mail event, plus whether to
 * send it protected.
 */
using Microsoft.Office.Interop.Outlook;
using Redemption;

namespace GarbeVik.Models
{
    public class UIMailEvent
    {
        public SafeExplorer Explorer { get; set; }
        public SafeInspector Inspector { get; set; }
        public SafeMailItem Item { get; set; }
        public bool ShouldProtect { get; set; }
        public MailItem MailItem { get { return Item.Item as MailItem; } }
    }
}
