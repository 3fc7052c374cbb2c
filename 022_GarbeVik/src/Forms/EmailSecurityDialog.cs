using System;
using System.Drawing;
using System.Windows.Forms;
using GarbeVik.Models;
using GarbeVik.Properties;
using PermissionMode = GarbeVik.Models.PermissionMode;

namespace GarbeVik.Forms
{
    /// <summary>
    /// Sets the security of one email: send it through DalmeDex with the recipients' permissions
    /// (EnterpiseSendingOptionsControl), or without DalmeDex when that option is shown.
    /// </summary>
    public class EmailSecurityDialog : Form
    {
        private readonly PermissionMode downloadOriginalMode;
        private readonly PermissionMode downloadProtectedMode;
        private readonly PermissionMode simpleShareMode;

        private Label labelSetSecurity;
        private RadioButton radioSendUsingDalmeDex;
        private RadioButton radioSendWithoutDalmeDex;
        private EnterpiseSendingOptionsControl sendingOptions;
        private Button buttonApply;
        private Button buttonCancel;

        /// <param name="showNormalSendOption">Offer sending without DalmeDex.</param>
        /// <param name="sendUsingDalmeDex">Start with sending through DalmeDex chosen.</param>
        public EmailSecurityDialog(PermissionMode downloadOriginalMode, PermissionMode downloadProtectedMode,
            PermissionMode simpleShareMode, bool showNormalSendOption, bool sendUsingDalmeDex)
        {
            this.downloadOriginalMode = downloadOriginalMode;
            this.downloadProtectedMode = downloadProtectedMode;
            this.simpleShareMode = simpleShareMode;
            InitializeComponent();
            radioSendUsingDalmeDex.Visible = showNormalSendOption;
            radioSendWithoutDalmeDex.Visible = showNormalSendOption;
            radioSendUsingDalmeDex.Checked = sendUsingDalmeDex || !showNormalSendOption;
            radioSendWithoutDalmeDex.Checked = !radioSendUsingDalmeDex.Checked;
        }

        /// <summary>True when the user chose to send through DalmeDex.</summary>
        public bool SendUsingDalmeDex
        {
            get { return radioSendUsingDalmeDex.Checked; }
        }

        public DalmeDexSendType SendMode
        {
            get { return sendingOptions.SendMode; }
        }

        /// <summary>
        /// expirationOption is a DocumentExpirationOption value (99 = never).
        /// </summary>
        public void Init(Permission permission, ForwardPermissionType forwardPermission, DalmeDexSendType sendType, int expirationOption)
        {
            // ForwardPermissionType and ForwardTypes list the same scopes in the same order.
            sendingOptions.Init(permission, (WELSAVO.Interfaces.ForwardTypes)(int)forwardPermission,
                downloadProtectedMode != PermissionMode.Disabled, downloadOriginalMode != PermissionMode.Disabled,
                expirationOption, false);
            sendingOptions.SimpleShareMode = simpleShareMode;
            sendingOptions.SendMode = sendType;
            sendingOptions.UpdateHeight();
            LayoutButtons();
        }

        public void GetPermissions(out Permission permissions, out WELSAVO.Interfaces.ForwardTypes forwardPermission, out int permissionOption, out int expirationOption)
        {
            sendingOptions.GetPermissions(out permissions, out forwardPermission, out permissionOption, out expirationOption);
        }

        private void RadioSendUsingDalmeDex_CheckedChanged(object sender, EventArgs e)
        {
            sendingOptions.Enabled = radioSendUsingDalmeDex.Checked;
        }

        private void LayoutButtons()
        {
            buttonApply.Top = sendingOptions.Bottom + 12;
            buttonCancel.Top = buttonApply.Top;
            ClientSize = new Size(Math.Max(ClientSize.Width, sendingOptions.Right + 12), buttonApply.Bottom + 12);
        }

        private void InitializeComponent()
        {
            labelSetSecurity = new Label();
            radioSendUsingDalmeDex = new RadioButton();
            radioSendWithoutDalmeDex = new RadioButton();
            sendingOptions = new EnterpiseSendingOptionsControl();
            buttonApply = new Button();
            buttonCancel = new Button();
            SuspendLayout();

            labelSetSecurity.AutoSize = true;
            labelSetSecurity.Location = new Point(12, 12);
            labelSetSecurity.Text = Resources.FieldSetSecurityForThisEmailText;

            radioSendUsingDalmeDex.AutoSize = true;
            radioSendUsingDalmeDex.Location = new Point(12, 36);
            radioSendUsingDalmeDex.Text = Resources.FieldRadioSendUsingDalmeDexText;
            radioSendUsingDalmeDex.CheckedChanged += RadioSendUsingDalmeDex_CheckedChanged;

            radioSendWithoutDalmeDex.AutoSize = true;
            radioSendWithoutDalmeDex.Location = new Point(12, 60);
            radioSendWithoutDalmeDex.Text = Resources.FieldRadioSendWithoutDalmeDexText;

            sendingOptions.Location = new Point(12, 88);

            buttonApply.Text = Resources.ButtonApplyText;
            buttonApply.DialogResult = DialogResult.OK;
            buttonApply.Location = new Point(330, 310);
            buttonApply.Size = new Size(80, 26);

            buttonCancel.Text = Resources.ButtonCancelText;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(420, 310);
            buttonCancel.Size = new Size(80, 26);

            AcceptButton = buttonApply;
            CancelButton = buttonCancel;
            ClientSize = new Size(524, 348);
            Controls.Add(labelSetSecurity);
            Controls.Add(radioSendUsingDalmeDex);
            Controls.Add(radioSendWithoutDalmeDex);
            Controls.Add(sendingOptions);
            Controls.Add(buttonApply);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = Resources.FieldDalmeDexEmailSecurityText;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
