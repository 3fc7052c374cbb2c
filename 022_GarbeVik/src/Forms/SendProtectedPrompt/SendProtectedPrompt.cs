using System.Windows.Forms;
using Unity;
using GarbeVik.Models;

namespace GarbeVik.Forms.SendProtectedPrompt
{
    /// <summary>
    /// The modal window that appears when a user sends an email.
    /// Gives the option to send a protected email, unprotected email, or cancel the send event.
    /// </summary>
    public partial class SendProtectedPrompt : Form, ISendProtectedPrompt
    {
        public Button UnprotectButton {
            get { return unProtectButton; }
            set { unProtectButton = value; }
        }

        public Button ProtectButton {
            get { return protectButton; }
            set { protectButton = value; }
        }

        public LinkLabel ManagePermissionsLink {
            get { return managePermissionsLink; }
            set { managePermissionsLink = value; }
        }

        [Dependency]
        public ISendProtectedPromptOverlay SendProtectedPromptOverlay { get; set; }

        public SendProtectedPrompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows both the prompt and the overlay form. The overlay form serves to prevent the user from
        /// opening another inspector/explorer while the prompt is shown.
        /// </summary>
        /// <param name="outlookWindow">The outlook window that this prompt is modal to</param>
        public void Show(IOutlookWindow outlookWindow)
        {
            Logger.Log.Info("Show dialog");

            // When outlookWindow does not implement IWin32Window, window is null and both forms
            // are shown without an owner.
            var window = outlookWindow as IWin32Window;

            //Overlay is shown first so prompt will be on top of it.
            SendProtectedPromptOverlay.UpdateSize(outlookWindow);
            CenterPositionTo(outlookWindow);
            SendProtectedPromptOverlay.Show(window);
            base.Show(window);
        }

        /// <summary>
        /// The prompt closes before the overlay. This keeps the Outlook window covered until the
        /// prompt is gone.
        /// </summary>
        public void Close() {
            Logger.Log.Info("Close dialog");
            base.Close();
            SendProtectedPromptOverlay.Close();
        }

        private void CenterPositionTo(IOutlookWindow outlookWindow) {
            // Integer division centres the prompt. For example, a window at Top 100 and 800 high
            // with a 200 high prompt gives Top 100 + 300 = 400.
            Top = (int) outlookWindow.Top() + ((int) outlookWindow.Height() - Height) / 2;
            Left = (int) outlookWindow.Left() + ((int) outlookWindow.Width() - Width) / 2;
        }
    }
}
