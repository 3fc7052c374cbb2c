// Stand-in for Add-in Express's IOLEWindow and ADXOlPropertyPage (an Outlook options page), not
// the vendor's code. A host raises Apply with RaiseApply.
using System;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    /// <summary>A host window that can give its native handle.</summary>
    public interface IOLEWindow
    {
        void GetWindow(out IntPtr phwnd);
    }

    public class ADXOlPropertyPage : UserControl
    {
        public event EventHandler Apply;

        /// <summary>True after the page reported a change, until the host applies it.</summary>
        public bool Dirty { get; private set; }

        /// <summary>Tells the host that the page holds changes to apply.</summary>
        protected void OnStatusChange()
        {
            Dirty = true;
        }

        /// <summary>Host side: the user pressed OK or Apply in the options dialog.</summary>
        public void RaiseApply()
        {
            Apply?.Invoke(this, EventArgs.Empty);
            Dirty = false;
        }
    }
}
