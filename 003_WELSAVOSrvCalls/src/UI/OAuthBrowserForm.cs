using System;
using System.Web;
using System.Windows.Forms;

namespace WELSAVO.SrvCalls.UI
{
    /// <summary>
    /// Shows the server's OAuth sign-in page; when the browser reaches the redirect URI the
    /// authorization code is kept in Code and the form closes.
    /// </summary>
    internal class OAuthBrowserForm : Form
    {
        private const string CLIENT_ID = "YOUR_CLIENT_ID";

        private readonly string m_RedirectUri;
        private readonly WebBrowser m_WebBrowser;

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        /// <summary>
        /// The "code" query value of the redirect URI; null until the browser reaches it.
        /// </summary>
        public string Code { get; private set; }

        public OAuthBrowserForm(string authUri, string deviceId, string redirectUri, string email)
        {
            m_RedirectUri = redirectUri;

            this.Text = "Sign in";
            this.ClientSize = new System.Drawing.Size(800, 600);
            m_WebBrowser = new WebBrowser();
            m_WebBrowser.Dock = DockStyle.Fill;
            m_WebBrowser.ScriptErrorsSuppressed = true;
            m_WebBrowser.Navigating += webBrowser_Navigating;
            m_WebBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
            this.Controls.Add(m_WebBrowser);

            string uri = authUri ?? string.Empty;
            uri += (uri.Contains("?") ? "&" : "?") +
                   "response_type=code&client_id=" + CLIENT_ID +
                   "&redirect_uri=" + HttpUtility.UrlEncode(redirectUri) +
                   (string.IsNullOrEmpty(deviceId) ? string.Empty : "&device=" + HttpUtility.UrlEncode(deviceId)) +
                   (string.IsNullOrEmpty(email) ? string.Empty : "&login_hint=" + HttpUtility.UrlEncode(email));
            m_WebBrowser.Navigate(uri);
        }

        public void SetFocus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)SetFocus);
                return;
            }
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.Activate();
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url != null && e.Url.ToString().StartsWith(m_RedirectUri, StringComparison.OrdinalIgnoreCase))
            {
                Code = HttpUtility.ParseQueryString(e.Url.Query)["code"];
                e.Cancel = true;
                this.Close();
            }
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            DocumentCompleted?.Invoke(this, e);
        }
    }
}
