using System;
using System.Collections.Specialized;
using System.Web;
using System.Windows.Forms;

namespace DalmeDex.Engine.ServerInterop
{
    /// <summary>
    /// A dialog with a browser for the WDRM single sign-on pages (Sessions.AuthenticateWithWDRM).
    /// It shows url and closes itself once the browser reaches returnUrl; the "redirect" query
    /// parameter found there is kept in RedirectParam (null when there was none). Needs the
    /// Windows browser control: elsewhere it closes at once and RedirectParam stays null.
    /// </summary>
    public class WDRMBrowserForm : Form
    {
        private const string REDIRECT_QUERY_PARAM = "redirect";

        private readonly string m_Url;
        private readonly string m_ReturnUrl;
        private WebBrowser m_Browser;

        public WDRMBrowserForm(string url, string returnUrl)
        {
            m_Url = url;
            m_ReturnUrl = returnUrl;

            Text = "DalmeDex";
            Width = 800;
            Height = 600;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public string RedirectParam { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                Logger.Log.Warn("No browser control on this platform, skipping {0}", m_Url);
                Close();
                return;
            }

            m_Browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            m_Browser.Navigated += OnNavigated;
            Controls.Add(m_Browser);
            m_Browser.Navigate(m_Url);
        }

        private void OnNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (e.Url == null || !e.Url.AbsoluteUri.StartsWith(m_ReturnUrl, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            NameValueCollection query = HttpUtility.ParseQueryString(e.Url.Query);
            RedirectParam = query[REDIRECT_QUERY_PARAM];
            Close();
        }
    }
}
