using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Controls
{
    /// <summary>
    /// User name and password of the proxy, with an error line (ShowErrorLabel) for a rejected
    /// pair.
    /// </summary>
    public class ProxyCredentialsControl : UserControl
    {
        private readonly Label m_UserLabel = new Label();
        private readonly Label m_PasswordLabel = new Label();
        private readonly TextBox m_User = new TextBox();
        private readonly TextBox m_Password = new TextBox();
        private readonly Label m_Error = new Label();

        public event EventHandler UserTextChanged;
        public event EventHandler PasswordTextChanged;

        public ProxyCredentialsControl()
        {
            Font font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            m_UserLabel.Text = Resources.FieldUserNameText;
            m_UserLabel.Font = font;
            m_UserLabel.AutoSize = true;
            m_UserLabel.Location = new Point(0, 6);
            m_User.Location = new Point(110, 3);
            m_User.Size = new Size(200, 20);
            m_User.Name = "userTextBox";
            m_User.TextChanged += (s, e) => { if (UserTextChanged != null) UserTextChanged(this, e); };

            m_PasswordLabel.Text = Resources.FieldPasswordText;
            m_PasswordLabel.Font = font;
            m_PasswordLabel.AutoSize = true;
            m_PasswordLabel.Location = new Point(0, 33);
            m_Password.Location = new Point(110, 30);
            m_Password.Size = new Size(200, 20);
            m_Password.Name = "passwordTextBox";
            m_Password.UseSystemPasswordChar = true;
            m_Password.TextChanged += (s, e) => { if (PasswordTextChanged != null) PasswordTextChanged(this, e); };

            m_Error.Text = Resources.ProxyCredentialsErrorText;
            m_Error.Font = font;
            m_Error.ForeColor = Color.Red;
            m_Error.AutoSize = true;
            m_Error.Location = new Point(0, 58);
            m_Error.Visible = false;

            Controls.Add(m_UserLabel);
            Controls.Add(m_User);
            Controls.Add(m_PasswordLabel);
            Controls.Add(m_Password);
            Controls.Add(m_Error);
            Size = new Size(449, 75);
        }

        [DefaultValue("")]
        public string Username
        {
            get { return m_User.Text; }
            set { m_User.Text = value; }
        }

        [DefaultValue("")]
        public string Password
        {
            get { return m_Password.Text; }
            set { m_Password.Text = value; }
        }

        public bool ShowErrorLabel
        {
            get { return m_Error.Visible; }
            set { m_Error.Visible = value; }
        }

        public string ErrorText
        {
            get { return m_Error.Text; }
            set { m_Error.Text = value; }
        }
    }
}
