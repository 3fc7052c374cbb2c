using System.Threading;
using System.Windows.Forms;
using DalmeDex.UI.Common;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// Tells the user that protected PDF files open in the product's viewer.
    /// </summary>
    public static class WispExplanation
    {
        public static void ShowAsync()
        {
            WDMessageBox.ShowAsync(Resources.WispExplanationText, Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Information);
        }
    }
}
