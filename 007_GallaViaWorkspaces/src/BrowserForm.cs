/*
 * Shows a hidden WebView2 browser form that loads a given URL and closes itself once navigation
 * reaches a redirect URI. The form starts fully transparent. On load, it builds a WebView2
 * environment that allows single sign-on with the OS primary account, then sets the start URL on
 * the UI thread. Each NavigationStarting event goes to webBrowser_Navigated, which closes the form
 * on a match. If no redirect URI is given, the first navigation closes it.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Windows.Forms;

namespace GallaVia.Workspaces
{
    internal class BrowserForm : Form
    {
        string m_url;
        string m_redirectUri;
        private bool _Disposed = false;
        private System.ComponentModel.IContainer components = null;
        public Microsoft.Web.WebView2.WinForms.WebView2 webBrowser;

        public BrowserForm(string url, string redirectUri = null)
        {
            InitializeComponent();
            m_url = url;
            m_redirectUri = redirectUri;
            this.Opacity = 0.0f;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // The _Disposed flag makes the handler detach and the WebView2 disposal run only
                // once, even if Dispose is called again.
                if (!this._Disposed)
                {
                    webBrowser.NavigationStarting -= webBrowser_Navigated;
                    webBrowser.Dispose();
                    webBrowser = null;

                    _Disposed = true;
                }
            }
            base.Dispose(disposing);
        }

        protected override async void OnLoad(EventArgs e)
        {
            CoreWebView2EnvironmentOptions options = new CoreWebView2EnvironmentOptions(null, null, null, false) {
                AllowSingleSignOnUsingOSPrimaryAccount = true
            };
            // The handler is attached before the core is initialized, so the navigation triggered
            // by setting Source below is also observed.
            webBrowser.NavigationStarting += webBrowser_Navigated;
            CoreWebView2Environment webView2Environment = await CoreWebView2Environment.CreateAsync(null, null, options);
            // Because of ConfigureAwait(false), the code after this may run off the UI thread, so
            // Source is set through Invoke.
            await webBrowser.EnsureCoreWebView2Async(webView2Environment).ConfigureAwait(false);
            this.Invoke((MethodInvoker)delegate
            {
                webBrowser.Source = new Uri(m_url);
            });
        }

        void webBrowser_Navigated(object sender, CoreWebView2NavigationStartingEventArgs args)
        {
            // With a null or empty redirect URI, any navigation start closes the form. Otherwise
            // the match is a prefix test, so a redirect URI followed by a query string also
            // matches.
            if (string.IsNullOrEmpty(m_redirectUri) || args.Uri.ToString().StartsWith(m_redirectUri))
            {
                this.Close();
            }
        }

        private void InitializeComponent()
        {
            this.webBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser)).BeginInit();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.CreationProperties = null;
            this.webBrowser.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(124, 20);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.ZoomFactor = 1D;
            // 
            // BrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(124, 0);
            this.Controls.Add(this.webBrowser);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrowserForm";
            this.ShowInTaskbar = false;
            this.Text = "BrowserForm";
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
