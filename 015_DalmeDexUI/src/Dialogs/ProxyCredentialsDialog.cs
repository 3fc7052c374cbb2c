using System;
using System.Drawing;
using System.Windows.Forms;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Controls;
using DalmeDex.UI.Properties;
using GarriRex;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// Asked at start-up when the server can't be reached through the proxy: the proxy's user
    /// name and password. OK tests the connection with them; only a working pair is applied and
    /// saved, otherwise the dialog stays open with an error line. One dialog at a time (Instance).
    /// </summary>
    public class ProxyCredentialsDialog : Form
    {
        private static ProxyCredentialsDialog s_Instance;
        private static readonly object s_Lock = new object();

        private readonly ProxyPreferences m_ProxyPreferences = new ProxyPreferences();
        private readonly Label m_Description = new Label();
        private readonly ProxyCredentialsControl m_Credentials = new ProxyCredentialsControl();
        private readonly Button m_OkButton = new Button();
        private readonly Button m_CancelButton = new Button();

        /// <summary>
        /// Created on the thread that first reads it; that thread shows it.
        /// </summary>
        public static ProxyCredentialsDialog Instance
        {
            get
            {
                lock (s_Lock)
                {
                    if (s_Instance == null || s_Instance.IsDisposed)
                    {
                        s_Instance = new ProxyCredentialsDialog();
                    }
                    return s_Instance;
                }
            }
        }

        private ProxyCredentialsDialog()
        {
            Icon = Resources.ConfCombined;
            Text = Resources.ProxyCredentialsTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(480, 190);

            m_Description.Text = Resources.ProxyCredentialsDescription;
            m_Description.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            m_Description.Location = new Point(20, 15);
            m_Description.Size = new Size(440, 45);

            m_Credentials.Location = new Point(20, 65);

            m_OkButton.Text = Resources.ButtonOkText;
            m_OkButton.Location = new Point(300, 150);
            m_OkButton.Size = new Size(75, 25);
            m_OkButton.Click += OkButton_Click;

            m_CancelButton.Text = Resources.ButtonCancelText;
            m_CancelButton.Location = new Point(385, 150);
            m_CancelButton.Size = new Size(75, 25);
            m_CancelButton.DialogResult = DialogResult.Cancel;

            Controls.Add(m_Description);
            Controls.Add(m_Credentials);
            Controls.Add(m_OkButton);
            Controls.Add(m_CancelButton);
            AcceptButton = m_OkButton;
            CancelButton = m_CancelButton;

            m_ProxyPreferences.LoadPreferences();
            m_Credentials.Username = m_ProxyPreferences.Name ?? string.Empty;
            m_Credentials.Password = m_ProxyPreferences.Pass ?? string.Empty;
        }

        /// <summary>
        /// The result of the last connection test (NoError once OK succeeded).
        /// </summary>
        public ConnectionError LastConnectionResult { get; private set; }

        private void OkButton_Click(object sender, EventArgs e)
        {
            m_OkButton.Enabled = false;
            m_Credentials.ShowErrorLabel = false;
            try
            {
                m_ProxyPreferences.UseCredentials = true;
                m_ProxyPreferences.Name = m_Credentials.Username;
                m_ProxyPreferences.Pass = m_Credentials.Password;

                LastConnectionResult = m_ProxyPreferences.TestConnection(Sessions.Instance.EmailServer);
                if (LastConnectionResult != ConnectionError.NoError)
                {
                    m_Credentials.ErrorText = LastConnectionResult == ConnectionError.ProxyAuthenticationFailed || LastConnectionResult == ConnectionError.ProxyAuthenticationRequired
                        ? Resources.ProxyCredentialsErrorText
                        : Resources.WrongProxySettingsWarningMessage1;
                    m_Credentials.ShowErrorLabel = true;
                    return;
                }

                m_ProxyPreferences.ApplyPreferences();
                m_ProxyPreferences.SavePreferences();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to apply the proxy credentials", ex);
                m_Credentials.ErrorText = Resources.UnexpectedErrorText;
                m_Credentials.ShowErrorLabel = true;
            }
            finally
            {
                m_OkButton.Enabled = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            lock (s_Lock)
            {
                if (s_Instance == this)
                {
                    s_Instance = null;
                }
            }
        }
    }
}
