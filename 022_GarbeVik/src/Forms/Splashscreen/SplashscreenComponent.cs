using System;
using System.Windows;
using System.Windows.Interop;
using GarbeVik.Models;

namespace GarbeVik.Forms.Splashscreen
{
    /// <summary>
    /// Creating an abstract base class that bridges WPF and Interop windows.
    /// Need this so that the Splashscreen Component can be modal to Outlook.
    /// Interop windows make 'Owner' represent handles of windows they are modal to.
    /// Interop assigning WPF owners are currently problematic.
    /// </summary>
    public abstract class SplashscreenComponent : Window, ISplashscreenComponent
    {
        /// <summary>
        /// The helper's Handle stays zero until the WPF window has been shown or its handle
        /// created.
        /// </summary>
        protected WindowInteropHelper WindowInteropHelper { get; private set; }

        public SplashscreenComponent() {
            WindowInteropHelper = new WindowInteropHelper(this);
        }

        public abstract void UpdateSize(IOutlookWindow outlookWindow);

        /// <summary>
        /// Runs callback synchronously on this window's dispatcher thread, and blocks the caller
        /// until it returns.
        /// </summary>
        public void Invoke(Action callback) {
            Dispatcher.Invoke(callback);
        }

        /// <summary>
        /// Setting the owner to the Outlook handle keeps this window above Outlook.
        /// </summary>
        public void BindWindowToOutlook(IntPtr handle) {
            WindowInteropHelper.Owner = handle;
        }

        public void UnBindWindowToOutlook() {
            WindowInteropHelper.Owner = IntPtr.Zero;
        }

        public void Focus() {
            base.Focus();
        }

        public new void Show() {
            base.Show();
        }

        /// <summary>
        /// Hides first so the window disappears before Close raises Closing, whose handlers may
        /// save settings.
        /// </summary>
        public new void Close() {
            Hide();
            base.Close();
        }
    }
}
