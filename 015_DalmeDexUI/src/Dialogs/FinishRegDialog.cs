/*
 * A WinForms dialog, shown after registration, that lists the addresses a confirmation message was
 * sent to and waits to be told that a link in that message was clicked. The constructor builds one
 * bold label per address and stacks them with CreateEmailFields, growing the form to fit. It
 * registers itself in the static Instance and in Sessions.Instance.FinishRegDialog; FormClosing
 * clears both. The two link notifications may come from another thread, so they are marshalled to
 * the UI thread. Each replaces the instructions with a completion message and reveals the
 * Next/Finish button, whose click either starts sync for the stored address or refreshes the
 * tray's account list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Properties;
using DalmeDex.Engine.ManagedInterfaces;


namespace DalmeDex.UI.Dialogs
{
    public class FinishRegDialog : Form, IFinishRegDialog
    {
        private string m_strEmails = string.Empty;

        private const int MAX_EMAILS_WIDTH = 444;

        private Form m_singnupDlg;
        /// <summary>
        /// Empty until SyncEmailLinkWasClickedInner stores an address, and reset to empty by
        /// AdditionalEmailLinkWasClickedInner; buttonNext_Click uses emptiness to choose between
        /// starting sync and refreshing accounts.
        /// </summary>
        private string m_syncEmail = string.Empty;

        private List<DispalyAccount> m_Accounts = new List<DispalyAccount>();

        /// <summary>
        /// Vertical pixel step between stacked email labels, also used to grow the form and group
        /// box for each extra address.
        /// </summary>
        private const int LINES_SPACE = 24;

        private bool m_isSubdomainSelection;

        /// <summary>
        /// Set by every constructor call and cleared on FormClosing, so it refers to the most
        /// recently created dialog that is still open.
        /// </summary>
        private static FinishRegDialog m_Instance;

        private System.ComponentModel.IContainer components;
        private Label labelCaption;
        private Label startSyncTextLabel;
        private Label lblAuthMsgSentTo;
        private Label labelEmails;
        private LinkLabel linkLabel1;
        private Label lblTryAgain;
        private Button buttonNext;
        private Button buttonBack;
        private GroupBox groupBox1;

        public static FinishRegDialog Instance
        {
            get { return m_Instance; }
        }

        public FinishRegDialog(List<EmailAndServer> emails, Form singnupDlg, bool isSubdomainSelection = false)
        {
            InitializeComponent();

            Icon = Resources.ConfCombined;

            m_Instance = this;

            m_isSubdomainSelection = isSubdomainSelection;
            Sessions.Instance.FinishRegDialog = this;

            m_singnupDlg = singnupDlg;
            // Any close that does not go through buttonNext_Click therefore reports Cancel,
            // including the window's close box.
            DialogResult = DialogResult.Cancel;

            labelCaption.Text = Resources.FieldCheckYoutInboxText;
            lblAuthMsgSentTo.Text = isSubdomainSelection ? Resources.SDSeparationEmailWasSentTo : Resources.FieldAuthenticationMessageSentText;
            startSyncTextLabel.Text = isSubdomainSelection ? Resources.SDSeparationEmailFollowInstructions : Resources.FieldFollowInstructionsInMessage;
            lblTryAgain.Text = Resources.FieldDidntGetItText;
            linkLabel1.Text = Resources.FieldTryAgainText;
            buttonNext.Text = isSubdomainSelection ? Resources.ButtonNextText : Resources.ButtonFinishText;
            buttonBack.Text = Resources.ButtonBackText;
            Text = Resources.SyncProductName;
            // Labels are only created here; their position and font are applied later by
            // CreateEmailFields, in list order.
            foreach (EmailAndServer eas in emails)
            {
                var currentEmail = new Label();
                currentEmail.Text = eas.Email;
                PictureBox pictureBox = new PictureBox();
                pictureBox.Visible = false;
                m_Accounts.Add(new DispalyAccount(currentEmail, eas.Email, eas.Server));
            }

            CreateEmailFields();
            if (Sessions.Instance.GetSyncUserSession() != null)
            {
                this.buttonNext.Enabled = false;
            }

            // Next stays hidden until a link notification arrives, and Back takes over Next's X
            // position so the right-hand slot is not left empty.
            buttonNext.Visible = false;
            buttonBack.Left = buttonNext.Left;
        }

        public void SyncEmailLinkWasClicked(string syncEmail)
        {
            // Invoke is synchronous, so the notifying thread blocks until the UI update finishes.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { SyncEmailLinkWasClickedInner(syncEmail); }));
                return;
            }

            SyncEmailLinkWasClickedInner(syncEmail);
        }

        public void AdditionalEmailLinkWasClicked()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { AdditionalEmailLinkWasClickedInner(); }));
                return;
            }

            AdditionalEmailLinkWasClickedInner();
        }

        public void CloseDialog()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { Close(); }));
                return;
            }

            Close();
        }

        /// <summary>
        /// Runs on the UI thread only. The prompt is chosen in order: subdomain selection first,
        /// then "Next" when no sync backup folder exists for the address, otherwise "Finish".
        /// </summary>
        private void SyncEmailLinkWasClickedInner(string syncEmail)
        {
            m_syncEmail = syncEmail;

            buttonNext.Enabled = true;
            buttonNext.Visible = true;
            buttonBack.Visible = false;

            if (m_isSubdomainSelection)
            {
                startSyncTextLabel.Text = Resources.SDSeparationEmailVerifiedDescription;
                buttonNext.Text = Resources.ButtonNextText;
            }
            else if (!SyncUtils.Instance.CheckSyncBackupFolderExists(m_syncEmail))
            {
                startSyncTextLabel.Text = Resources.FieldClickNextToContinueText;
                buttonNext.Text = Resources.ButtonNextText;
            }
            else
            {
                startSyncTextLabel.Text = Resources.FieldClickFinishCloseText;
                buttonNext.Text = Resources.ButtonFinishText;
            }

            // Clearing the group box removes the email labels and the "sent to" label; only the
            // instructions label is put back, docked to the top.
            groupBox1.Controls.Clear( );
            groupBox1.Controls.Add( startSyncTextLabel );
            startSyncTextLabel.Dock = DockStyle.Top;
            labelCaption.Text = m_isSubdomainSelection ? Resources.SDSeparationEmailVerified : Resources.FieldAuthenticatedProcessCompleteText;
            lblTryAgain.Visible = false;
            linkLabel1.Visible = false;
            RestoreAndBringToFront();
        }

        private void AdditionalEmailLinkWasClickedInner()
        {
            m_syncEmail = string.Empty;

            buttonNext.Enabled = true;
            buttonNext.Visible = true;
            buttonBack.Visible = false;

            if (m_isSubdomainSelection)
            {
                startSyncTextLabel.Text = Resources.SDSeparationEmailVerifiedDescription;
                buttonNext.Text = Resources.ButtonNextText;
            }
            else
            {
                // The button keeps the text set in the constructor, which is Finish when this is
                // not a subdomain selection.
                startSyncTextLabel.Text = Resources.FieldClickFinishCloseText;
            }

            groupBox1.Controls.Clear();
            groupBox1.Controls.Add(startSyncTextLabel);
            startSyncTextLabel.Dock = DockStyle.Top;
            labelCaption.Text = m_isSubdomainSelection ? Resources.SDSeparationEmailVerified : Resources.FieldAuthenticatedProcessCompleteText;
            lblTryAgain.Visible = false;
            linkLabel1.Visible = false;
            RestoreAndBringToFront();

        }

        /// <summary>
        /// TopMost is switched on and straight off to lift the window above others without leaving
        /// it always on top.
        /// </summary>
        private void RestoreAndBringToFront()
        {
            WindowState = FormWindowState.Normal;

            TopMost = true;
            Focus();
            BringToFront();
            TopMost = false;
        }


        /// <summary>
        /// Labels start at the hidden template's Y. For three accounts the labels sit at Y=53, 77
        /// and 101, and delta = 2*24 = 48 is added to the form and group box heights. With one
        /// account delta is 0; with none it is -24 and both shrink.
        /// </summary>
        private void CreateEmailFields()
        {
            int nextPos = labelEmails.Location.Y;

            foreach (var account in m_Accounts)
            {
                CreateSingleEmailField(account.m_label, nextPos);
                nextPos += LINES_SPACE;
            }

            int delta = (m_Accounts.Count - 1) * LINES_SPACE;
            Height += delta;
            groupBox1.Height += delta;
        }

        /// <summary>
        /// Takes its X from the hidden labelEmails template, so the added labels line up with where
        /// that template sits.
        /// </summary>
        private void CreateSingleEmailField(Label email, int YPos)
        {
            email.AutoSize = true;
            email.BackColor = Color.Transparent;
            email.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            email.Location = new Point(labelEmails.Location.X, YPos);
            email.Visible = true;
            groupBox1.Controls.Add(email);
        }

        /// <summary>
        /// Same as Back: the signup form is shown again, and closing clears the session
        /// registration.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            m_singnupDlg.Show();
            Close();
        }

        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            // Hidden first so the dialog disappears before the sync or account refresh begins.
            Visible = false;

            if (!string.IsNullOrEmpty(m_syncEmail))
            {
                SyncUtils.Instance.StartSyncThread(m_syncEmail, null);
            }
            else
            {
                Sessions.Instance.SystemTrayIconForm.UpdateNewAccounts();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clearing both references stops Sessions and Instance from pointing at a closed form.
        /// </summary>
        private void FinishRegDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            Sessions.Instance.FinishRegDialog = null;
            m_Instance = null;
        }

        private void buttonBack_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            m_singnupDlg.Show();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of the dialog. labelEmails stays invisible and serves only as the position
        /// template, and buttonNext starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.linkLabel1 = new LinkLabel();
            this.lblTryAgain = new Label();
            this.startSyncTextLabel = new Label();
            this.lblAuthMsgSentTo = new Label();
            this.labelEmails = new Label();
            this.labelCaption = new Label();
            this.buttonNext = new Button();
            this.buttonBack = new Button();
            this.groupBox1 = new GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkLabel1.LinkColor = Color.FromArgb(0, 112, 186);
            this.linkLabel1.Location = new Point(10, 236);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(67, 16);
            this.linkLabel1.TabIndex = 200;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Try again";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblTryAgain
            // 
            this.lblTryAgain.AutoSize = true;
            this.lblTryAgain.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTryAgain.Location = new Point(10, 186);
            this.lblTryAgain.Name = "lblTryAgain";
            this.lblTryAgain.Size = new Size(291, 48);
            this.lblTryAgain.TabIndex = 300;
            this.lblTryAgain.Text = "Can’t find the email?\r\nVerify you entered the correct email address.\r\nCheck your Spam and Junk folder.";
            // 
            // startSyncTextLabel
            // 
            this.startSyncTextLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.startSyncTextLabel.BackColor = Color.Transparent;
            this.startSyncTextLabel.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.startSyncTextLabel.Location = new Point(13, 82);
            this.startSyncTextLabel.Margin = new Padding(0);
            this.startSyncTextLabel.Name = "startSyncTextLabel";
            this.startSyncTextLabel.Size = new Size(456, 52);
            this.startSyncTextLabel.TabIndex = 4;
            this.startSyncTextLabel.Text = "Please follow the instructions in the message to complete\r\nthe authentication process.";
            // 
            // lblAuthMsgSentTo
            // 
            this.lblAuthMsgSentTo.AutoSize = true;
            this.lblAuthMsgSentTo.BackColor = Color.Transparent;
            this.lblAuthMsgSentTo.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblAuthMsgSentTo.Location = new Point(13, 25);
            this.lblAuthMsgSentTo.Name = "lblAuthMsgSentTo";
            this.lblAuthMsgSentTo.Size = new Size(258, 16);
            this.lblAuthMsgSentTo.TabIndex = 4;
            this.lblAuthMsgSentTo.Text = "An authentication message was sent to:";
            // 
            // labelEmails
            // 
            this.labelEmails.AutoSize = true;
            this.labelEmails.BackColor = Color.Transparent;
            this.labelEmails.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelEmails.Location = new Point(12, 53);
            this.labelEmails.Name = "labelEmails";
            this.labelEmails.Size = new Size(69, 16);
            this.labelEmails.TabIndex = 2;
            this.labelEmails.Text = "<emails>";
            this.labelEmails.Visible = false;
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelCaption.ForeColor = Color.FromArgb(10, 37, 48);
            this.labelCaption.Location = new Point(9, 18);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new Size(121, 17);
            this.labelCaption.TabIndex = 2;
            this.labelCaption.Text = "Check your email";
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonNext.BackColor = Color.Transparent;
            this.buttonNext.BackgroundImageLayout = ImageLayout.Center;
            this.buttonNext.Enabled = false;
            this.buttonNext.ForeColor = SystemColors.ControlText;
            this.buttonNext.Location = new Point(415, 276);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(74, 28);
            this.buttonNext.TabIndex = 9;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonBack.BackColor = Color.Transparent;
            this.buttonBack.BackgroundImageLayout = ImageLayout.Center;
            this.buttonBack.ForeColor = SystemColors.ControlText;
            this.buttonBack.Location = new Point(329, 276);
            this.buttonBack.Margin = new Padding(0);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(74, 27);
            this.buttonBack.TabIndex = 10;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblAuthMsgSentTo);
            this.groupBox1.Controls.Add(this.startSyncTextLabel);
            this.groupBox1.Controls.Add(this.labelEmails);
            this.groupBox1.Location = new Point(12, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(10, 20, 3, 3);
            this.groupBox1.Size = new Size(477, 137);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // FinishRegDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(504, 320);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.lblTryAgain);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.labelCaption);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FinishRegDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DalmeDex for Windows";
            this.FormClosing += new FormClosingEventHandler(this.FinishRegDialog_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Pairs the on-screen label with the address and server it was built from; only the label
        /// is read in this class.
        /// </summary>
        private class DispalyAccount
        {
            public Label m_label;
            public string m_email;
            public string m_server;
            public DispalyAccount(Label label, string email, string server)
            {
                m_label = label;
                m_email = email;
                m_server = server;
            }
        }

    }
}
