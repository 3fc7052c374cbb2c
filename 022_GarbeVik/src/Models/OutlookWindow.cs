using System;
using System.Windows.Interop;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;

namespace GarbeVik.Models
{
    /// <summary>
    /// This class is for interacting with Outlook inspector/explorers.
    /// There is a need for this as we want certain forms to be 'modal' to the outlook windows.
    /// The 'Redemption' represents its inspectors as safe inspectors (Redemption.SafeInspector)
    /// but interop forms need 'IWin32Window' which is hard to cast a Redemption.SafeInspector to.
    /// </summary>
    public class OutlookWindow : IOutlookWindow, IWin32Window
    {
        private readonly Explorer activeExplorer;
        private readonly Inspector activeInspector;

        /// <summary>
        /// The handle is read once in the constructor and is not refreshed afterwards.
        /// </summary>
        public IntPtr Handle { get; private set; }

        public OutlookWindow(Explorer explorer)
            : this(explorer as IOLEWindow) {}

        public OutlookWindow(Inspector inspector)
            : this(inspector as IOLEWindow) {}

        /// <summary>
        /// window must be an Inspector or an Explorer. If it is neither, both fields are null and
        /// the size and position reads below fail.
        /// </summary>
        public OutlookWindow(IOLEWindow window) {
            activeInspector = window as Inspector;
            activeExplorer = window as Explorer;
            Handle = GetHandle(window);
        }

        #region IOutlookWindow Members
        /// <summary>
        /// The explorer takes precedence over the inspector in all four size and position reads.
        /// </summary>
        public double Width() {
            return activeExplorer != null ? activeExplorer.Width : activeInspector.Width;
        }

        public double Height() {
            return activeExplorer != null ? activeExplorer.Height : activeInspector.Height;
        }

        public double Top() {
            return activeExplorer != null ? activeExplorer.Top : activeInspector.Top;
        }

        public double Left() {
            return activeExplorer != null ? activeExplorer.Left : activeInspector.Left;
        }
        #endregion

        /// <summary>
        /// The handle comes from the OLE window, so no cast from the Redemption safe inspector is
        /// needed.
        /// </summary>
        private IntPtr GetHandle(IOLEWindow window) {
            IntPtr handle;
            window.GetWindow(out handle);
            return handle;
        }
    }
}
