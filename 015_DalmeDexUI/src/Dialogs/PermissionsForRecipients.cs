using System.Drawing;
using System.Windows.Forms;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Controls;
using DalmeDex.UI.Properties;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// The recipients' permissions of a sent file (RecipientPermissionsControl) with OK and
    /// Cancel. OK keeps the choice in SelectedPermissions / SelectedForwardPermissions, and the
    /// dialog, reused, keeps its choices between openings.
    /// </summary>
    public class PermissionsForRecipients : Form
    {
        private readonly RecipientPermissionsControl m_Control = new RecipientPermissionsControl();

        public PermissionsForRecipients(Permission permissions, ForwardTypes whoCanView, bool enableSendProtected, bool enableDownloadOriginal, bool singleUnsupportedFile, UIPermissionValue template)
        {
            SelectedPermissions = permissions;
            SelectedForwardPermissions = whoCanView;
            Icon = Resources.ConfCombined;
            Text = Resources.FieldManageRecipientsPermissionsText;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            m_Control.Location = new Point(10, 10);
            var ok = new Button { Text = Resources.ButtonOkText, Size = new Size(75, 25) };
            var cancel = new Button { Text = Resources.ButtonCancelText, DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
            Controls.Add(m_Control);
            Controls.Add(ok);
            Controls.Add(cancel);
            ClientSize = new Size(m_Control.Right + 10, m_Control.Bottom + 45);
            cancel.Location = new Point(ClientSize.Width - 85, ClientSize.Height - 35);
            ok.Location = new Point(cancel.Left - 85, cancel.Top);
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += (s, e) =>
            {
                Permission chosen;
                ForwardTypes forward;
                m_Control.GetPermissions(out chosen, out forward, out int permissionOption, out int expirationOption);
                chosen.IsOpenForAnyone = SelectedPermissions.IsOpenForAnyone;
                SelectedPermissions = chosen;
                SelectedForwardPermissions = forward;
                DialogResult = DialogResult.OK;
                Close();
            };

            m_Control.Init(permissions, whoCanView, enableSendProtected, enableDownloadOriginal, -1, -1, true, singleUnsupportedFile, template);
        }

        public Permission SelectedPermissions { get; private set; }

        public ForwardTypes SelectedForwardPermissions { get; private set; }
    }
}
