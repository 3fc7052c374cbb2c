using System.Drawing;
using System.Windows.Forms;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// Tells the user that the account is signed in already.
    /// </summary>
    public class AlreadyAuthenticatedDialog : Form
    {
        public AlreadyAuthenticatedDialog()
        {
            Icon = Resources.ConfCombined;
            Text = Resources.SyncProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 110);
            var label = new Label
            {
                Text = Resources.AlreadyAuthenticatedText,
                Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel),
                Location = new Point(20, 20),
                Size = new Size(340, 40)
            };
            var ok = new Button { Text = Resources.ButtonOkText, DialogResult = DialogResult.OK, Location = new Point(285, 70), Size = new Size(75, 25) };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
