using System;
using System.Windows.Forms;

namespace WELSAVO.SrvCalls.UI
{
    /// <summary>
    /// Opens a server page (the OAuth log-off page) and closes once the browser reaches the
    /// redirect URI; with no redirect URI it closes when the first page has loaded.
    /// </summary>
    internal class BrowserForm : Form
    {
        private readonly string m_RedirectUri;
        private readonly WebBrowser m_WebBrowser;

        public BrowserForm(string url, string redirectUri)
        {
            m_RedirectUri = redirectUri;

            this.Text = "Sign out";
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ShowInTaskbar = false;
            m_WebBrowser = new WebBrowser();
            m_WebBrowser.Dock = DockStyle.Fill;
            m_WebBrowser.ScriptErrorsSuppressed = true;
            m_WebBrowser.Navigating += webBrowser_Navigating;
            m_WebBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
            this.Controls.Add(m_WebBrowser);
            m_WebBrowser.Navigate(url);
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!string.IsNullOrEmpty(m_RedirectUri) && e.Url != null &&
                e.Url.ToString().StartsWith(m_RedirectUri, StringComparison.OrdinalIgnoreCase))
            {
                e.Cancel = true;
                this.Close();
            }
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (string.IsNullOrEmpty(m_RedirectUri))
            {
                this.Close();
            }
        }
    }
}
