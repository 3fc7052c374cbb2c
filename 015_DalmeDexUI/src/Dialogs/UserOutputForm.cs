using System.Drawing;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.UI.Common;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// Progress window of a sign-out or an account switch. The work runs on another thread and
    /// reports here; every report is marshalled to the form's thread. A failure closes the form
    /// with DialogResult.Abort, success with OK.
    /// </summary>
    public class UserOutputForm : Form, ISwitchForm
    {
        public enum Actions
        {
            SwitchAccounts,
            SignOut
        }

        private readonly Label m_Text = new Label();
        private readonly ProgressBar m_Progress = new ProgressBar();

        public UserOutputForm(Actions action)
        {
            Action = action;
            Icon = Resources.ConfCombined;
            Text = Resources.SyncProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 100);

            m_Text.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            m_Text.Location = new Point(20, 20);
            m_Text.Size = new Size(340, 30);
            m_Text.Text = action == Actions.SignOut ? Resources.SigningOutText : Resources.SwitchingAccountsText;

            m_Progress.Style = ProgressBarStyle.Marquee;
            m_Progress.Location = new Point(20, 60);
            m_Progress.Size = new Size(340, 15);

            Controls.Add(m_Text);
            Controls.Add(m_Progress);
        }

        public Actions Action { get; private set; }

        public void LogOffCompleted()
        {
            Finish(DialogResult.OK, null);
        }

        public void ShowLogOffFailMessage()
        {
            Finish(DialogResult.Abort, Resources.SignOutFailedText);
        }

        public void ShowCloseDocumentsMessage()
        {
            Finish(DialogResult.Abort, Resources.CloseDocumentsBeforeSignOutText);
        }

        public void ShowSwitchFailureMessage()
        {
            Finish(DialogResult.Abort, Resources.SwitchAccountsFailedText);
        }

        public void ShowSwitchSuccessMessage()
        {
            Finish(DialogResult.OK, Resources.SwitchAccountsSucceededText);
        }

        public void CloseSwitchForm()
        {
            Finish(DialogResult.OK, null);
        }

        /// <summary>
        /// Asks whether to choose the new account's workspaces now.
        /// </summary>
        public DialogResult DisplayWSSelectionPrompt()
        {
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new System.Func<DialogResult>(DisplayWSSelectionPrompt));
            }
            return WDMessageBox.Show(this, Resources.SelectWorkspacesNowText, Resources.SyncProductName, WDMBButton.YesNo, WDMBIcon.Question);
        }

        private void Finish(DialogResult result, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => Finish(result, message)));
                return;
            }
            if (IsDisposed)
            {
                return;
            }
            if (message != null)
            {
                WDMessageBox.Show(this, message, Resources.SyncProductName, WDMBButton.OK,
                    result == DialogResult.OK ? WDMBIcon.Information : WDMBIcon.Error);
            }
            DialogResult = result;
            Close();
        }
    }
}
