/*
 * Signs the user out of a rights-management server. startButton_Click checks the typed host name
 * and passes it to Sessions.LogOffWDDRM together with a navigation handler. wb_Navigated then
 * checks each page the browser lands on. When that page is a sign-out or login page, the cached
 * user licenses are deleted and the dialog switches to a close-only success state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.RMS.LicenseCache;
using DalmeDex.UI.Common;
using System.Drawing;
using DalmeDex.UI.Properties;
using System.ComponentModel;

namespace DalmeDex.UI.Dialogs
{
    public class RMSSignOutDialog : DalmeDex.UI.Common.BaseForm
    {
        private const string SIGNEDOUT_PAGE = "signedout.html";
        private const string LOGIN_PASSWORD = "index.htm";
        private const string LOGIN_EMAIL = "index.html";
        /// <summary>
        /// Built once in the constructor and handed to LogOffWDDRM on each valid start click.
        /// </summary>
        private WebBrowserNavigatedEventHandler del;

        public RMSSignOutDialog() {
            InitializeComponent();
            this.Text = Resources.RMSSignOutTitle;
            this.headerLabel.Text = Resources.RMSSignOutHeader;
            this.descriptionLabel.Text = Resources.RMSSignOutDesc;
            this.startButton.Text = Resources.RMSSignOutButton;
            del = new WebBrowserNavigatedEventHandler(wb_Navigated);
        }

        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            this.targetServerBox.Focus();   
        }
        private void startButton_Click(object sender, EventArgs e)
        {
            // Only the validation-failure path re-enables the button, so a second click cannot
            // start another sign-out while one is running.
            this.startButton.Enabled = false; 
            string uri = this.targetServerBox.Text;
            // Empty text, or text that is not a bare DNS name or IP address (for example, one with
            // a scheme and slashes), gives Unknown.
            if (Uri.CheckHostName(uri) == UriHostNameType.Unknown) {
                this.headerLabel.Text = Resources.RMSErrorText;
                this.descriptionLabel.Text = Resources.RMSSignOutValidationError;
                this.startButton.Enabled = true;
                return;
            }
            Sessions.Instance.LogOffWDDRM(uri, del);
        }

        /// <summary>
        /// The sender is cast to WebBrowser. Only the last path segment is compared, ignoring case,
        /// so ".../SignedOut.html?x=1" matches but a URL ending in "/" does not.
        /// </summary>
        private void wb_Navigated(object sender, WebBrowserNavigatedEventArgs e) {

            //Determine if sign-out operation is complete
            bool done = string.Equals(e.Url.Segments.Last(), SIGNEDOUT_PAGE, StringComparison.InvariantCultureIgnoreCase) ||
                            string.Equals(e.Url.Segments.Last(), LOGIN_PASSWORD, StringComparison.InvariantCultureIgnoreCase) ||
                            string.Equals(e.Url.Segments.Last(), LOGIN_EMAIL, StringComparison.InvariantCultureIgnoreCase);

            Logger.Log.Info("Redirected to: " + e.Url);

            // The handler is removed by delegate equality once a matching page loads, so later
            // navigations leave the licenses and labels alone.
            if (done) {
                CacheManager.Instance.DeleteUserLicenses();
                startButton.Hide();
                targetServerBox.Hide();
                headerLabel.Text = Resources.RMSSignOutHeader;
                descriptionLabel.Text = Resources.RMSSignOutSuccess;
                cancelButton.Text = Resources.ButtonCloseText;
                ((WebBrowser)sender).Navigated -= wb_Navigated;
            }

        }

        /// <summary>
        /// InitializeComponent here does not assign components, so only the base class disposes
        /// anything.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.targetServerBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.headerLabel = new System.Windows.Forms.Label();
            this.frame.SuspendLayout();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(252, 157);
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(330, 157);
            // 
            // frame
            // 
            this.frame.Controls.Add(this.descriptionLabel);
            this.frame.Controls.Add(this.targetServerBox);
            this.frame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.frame.Location = new System.Drawing.Point(15, 46);
            this.frame.Size = new System.Drawing.Size(390, 102);
            // 
            // targetServerBox
            // 
            this.targetServerBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.targetServerBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.targetServerBox.Location = new System.Drawing.Point(18, 60);
            this.targetServerBox.Name = "targetServerBox";
            this.targetServerBox.Size = new System.Drawing.Size(354, 20);
            this.targetServerBox.TabIndex = 16;
            
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.descriptionLabel.Location = new System.Drawing.Point(15, 20);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(371, 32);
            this.descriptionLabel.TabIndex = 17;
            this.descriptionLabel.Text = "label1";
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.headerLabel.Location = new System.Drawing.Point(18, 20);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(54, 16);
            this.headerLabel.TabIndex = 15;
            this.headerLabel.Text = "Header";
            // 
            // RMSSignOutDialog
            // 
            this.AcceptButton = this.startButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 189);
            this.Controls.Add(this.headerLabel);
            this.MaximizeBox = true;
            this.Name = "RMSSignOutDialog";
            this.Text = "RMSSignOutDialog";
            this.Controls.SetChildIndex(this.headerLabel, 0);
            this.Controls.SetChildIndex(this.frame, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.startButton, 0);
            this.frame.ResumeLayout(false);
            this.frame.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.TextBox targetServerBox;
        private System.Windows.Forms.Label descriptionLabel;
    }


}
