/*
 * Shows the signed-in accounts as a list of AccountControl rows, with the sync account first when
 * there is one. Initialize reads registered users from the SQLite database and finds the sync user
 * through SyncUtils and SyncRoots, then rebuilds accountsPanel and subscribes to each row's
 * removal and elevation events. CleanupAccountControls undoes those subscriptions before clearing
 * the panel. Row events may arrive off the UI thread, so they are marshalled through Invoke before
 * SyncUserControl or the panel change. Sign-out runs LogOff on a separate STA thread once the
 * progress dialog has a handle, and sends the panel cleanup back through that dialog.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Logic;
using DalmeDex.UI.Dialogs;
using DalmeDex.Engine;
using System.Threading;
using SQLiteDal;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using GarriRex;
using WELSAVO;
using WELSAVO.SrvCalls;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Controls
{
    public class AccountsControl : BasePreferenceControl
    {
        /// <summary>
        /// Raised by OnSyncAccountSignedOut after HasSyncUser and SyncUserControl are cleared. It
        /// is a plain delegate field rather than an event, so outside code may assign it directly.
        /// </summary>
        public Action SyncAccountSignedOut;
        /// <summary>
        /// Shared by all instances: any constructor sets it, and the closing of any instance's
        /// parent form clears it. Read through IsSigningIn.
        /// </summary>
        static bool s_SigningIn = false;
        /// <summary>
        /// Runs when the row marked SyncAccount is removed or when sign-out of all accounts
        /// succeeds. State is reset before subscribers run, so they see no sync user.
        /// </summary>
        private void OnSyncAccountSignedOut()
        {
            HasSyncUser = false;
            SyncUserControl = null;

            if (SyncAccountSignedOut != null)
            {
                SyncAccountSignedOut();
            }
        }

        public bool HasSyncUser
        {
            get;
            protected set;
        }
       
        public AccountControl SyncUserControl
        {
            get;
            protected set;
        }

        public static bool IsSigningIn { get { return s_SigningIn; } }

        public AccountsControl()
        {
            s_SigningIn = true;
            InitializeComponent();

            // Right padding equal to the system scrollbar width keeps the 530-pixel account column
            // clear of the scrollbar that scrollBarPanel's AutoScroll shows.
            scrollBarPanel.Padding
                = new System.Windows.Forms.Padding(0, 0,
            System.Windows.Forms.SystemInformation.VerticalScrollBarWidth, 0);
        }

        /// <summary>
        /// Rebuilds the list from scratch, so calling it again refreshes the rows; existing rows
        /// are unsubscribed and removed first.
        /// </summary>
        public void Initialize()
        {
            labelMyAccounts.Text = DalmeDex.UI.Properties.Resources.FieldMyAccountsText;
            buttonAddAccount.Text = DalmeDex.UI.Properties.Resources.FieldAddAccountText;
            Text = DalmeDex.UI.Properties.Resources.FieldDalmeDexAccountsText;
            buttonLogOff.Text = DalmeDex.UI.Properties.Resources.ButtonSignOutText;

            bool isSyncDisabled = false;
            string EmailServer = Sessions.Instance.EmailServer;
            DataRowCollection dbAccounts;
            using (SQLiteDal.DAL wdDB = new SQLiteDal.DAL(Sessions.Instance.DatabasePath))
            {
                // Reads only users of the User type, at every verification state. SyncInitialized
                // is queried inside the same DAL scope.
                dbAccounts = wdDB.Registrations.GetRegisteredUsersInfo(DAL.Verification.All, (int)DalmeDex.Engine.ManagedInterfaces.UserType.User).Rows;
                isSyncDisabled = SyncRoots.SyncInitialized();
            }

            string syncUserName = SyncUtils.Instance.GetActiveSyncUserEmail();
            // When no active sync user email is available, falls back to the sync email stored for
            // the current SyncServer.
            string registeredSyncName = string.IsNullOrEmpty(syncUserName) ? SyncRoots.GetSyncUserEmailByServer(Sessions.Instance.SyncServer) : syncUserName;
            CleanupAccountControls();
            SyncUserControl = null;
            // A sync row appears only when SyncInitialized returned true and a sync email was
            // found. It is added before the loop, so it becomes the first row.
            if (isSyncDisabled && !string.IsNullOrEmpty(registeredSyncName))
            {
                AccountControl accountControl;

                if (isSyncDisabled)
                {
                    accountControl = new AccountControl(true, registeredSyncName, Sessions.Instance.SyncServer);
                }
                else
                {
                    accountControl = new AccountControl(false, Sessions.Instance.PendingSyncEmail);
                }

                HasSyncUser = true;

                if (SyncUserControl != null)
                {
                    if (!string.Equals(accountControl.EmailAddress, SyncUserControl.EmailAddress, StringComparison.InvariantCultureIgnoreCase) ||
                        !string.Equals(accountControl.EmailServer, SyncUserControl.EmailServer, StringComparison.InvariantCultureIgnoreCase))
                    {
                        SyncAccountChanged();
                    }
                }
                accountsPanel.Controls.Add(accountControl);
                SyncUserControl = accountControl;
                // Uses the same handlers as AddAuthenticatedEmail, so sync rows and ordinary rows
                // are removed and elevated the same way.
                accountControl.AccountRemoved += OnAccountRemoved;
                accountControl.AccountElevated += OnAccountElevated;
            }

            // A row is skipped only when both its email and its server match the sync account,
            // ignoring case. For example, the same email on a different server still gets its own
            // row.
            foreach (DataRow row in dbAccounts)
            {
                string email = (string)row["email"];
                string server = (string)row["SERVER"];

                if (!string.Equals(email, registeredSyncName, StringComparison.InvariantCultureIgnoreCase) ||
                    !string.Equals(server, Sessions.Instance.SyncServer, StringComparison.InvariantCultureIgnoreCase))
                {
                    AddAuthenticatedEmail(email, server);
                }
            }

            // Sign-out stays enabled while at least one row exists, counting the sync row.
            buttonLogOff.Enabled = accountsPanel.Controls.Count > 0;
        }

        /// <summary>
        /// Unsubscribing before Clear stops detached rows from calling back into this control.
        /// Clear only removes the rows from the panel; it does not dispose them.
        /// </summary>
        void CleanupAccountControls()
        {
            foreach (var accountControl in accountsPanel.Controls)
            {
                AccountControl control = (accountControl as AccountControl);
                if (control != null)
                {
                    control.AccountRemoved -= OnAccountRemoved;
                    control.AccountElevated -= OnAccountElevated;
                }
            }

            accountsPanel.Controls.Clear();
        }

        /// <summary>
        /// Runs on the UI thread. Moves the SyncAccount flag from the old row to the new one and
        /// puts the new row at index 0 so it is listed first. SyncAccountChanged is raised only
        /// when the sync row actually changes; elevating the current sync row only sets Enabled.
        /// </summary>
        void HandleAccountElevated(AccountControl accountControl)
        {
            Enabled = true;
            if (accountControl != SyncUserControl)
            {
                if (SyncUserControl != null)
                {
                    SyncUserControl.SyncAccount = false;
                }

                SyncUserControl = accountControl;
                SyncUserControl.SyncAccount = true;

                accountsPanel.Controls.SetChildIndex(SyncUserControl, 0);
                accountsPanel.Focus();
                if(SyncAccountChanged != null)
                {
                    SyncAccountChanged();
                }
            }
        }

        void OnAccountElevated(AccountControl accountControl)
        {
            // Invoke blocks the calling thread until HandleAccountElevated has finished on the UI
            // thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => HandleAccountElevated(accountControl)));
                return;
            }

            HandleAccountElevated(accountControl);
        }

        public event Action SyncAccountChanged;

        void AddAuthenticatedEmail(string email, string server)
        {
            AccountControl accountControl = new AccountControl(false, email, server);
            accountsPanel.Controls.Add(accountControl);

            accountControl.AccountRemoved += OnAccountRemoved;
            accountControl.AccountElevated += OnAccountElevated;
        }

        private void buttonLogOff_Click(object sender, EventArgs e)
        {
            UserOutputForm userOutputForm =
                        new UserOutputForm(UserOutputForm.Actions.SignOut);

            // Waiting for HandleCreated gives the worker's later Invoke calls on the dialog a
            // window handle to marshal to. ShowDialog blocks here until the dialog closes.
            userOutputForm.HandleCreated += (_sender, _e) =>
            {
                Thread thread = new Thread(() => LogOff(userOutputForm));
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            };

            userOutputForm.ShowDialog();
        }

        /// <summary>
        /// Runs on the worker thread. When there is a sync user, preparation must succeed first or
        /// nothing is logged off. Tray sign-in is disabled during LogoffAllUsers and re-enabled in
        /// finally, even if the call throws. A false result or an exception shows the failure
        /// message and rolls back the sync preparation.
        /// </summary>
        void LogOff(UserOutputForm userOutputForm)
        {
            if (HasSyncUser)
            {
                if (!SignInHelper.SyncUserSignOffPreperations(userOutputForm))
                {
                    return;
                }
            }

            try
            {
                string syncEmail = SyncUtils.Instance.GetActiveSyncUserEmail();

                Sessions.Instance.SystemTrayIconForm.DisableSignIn();
                bool result;
                try
                {
                    result = Sessions.Instance.LogoffAllUsers();
                }
                finally
                {
                    Sessions.Instance.SystemTrayIconForm.EnableSignIn();
                }

                if (result)
                {
                    // The panel and button belong to the UI thread. The dialog was created on that
                    // thread, so invoking through it reaches that thread.
                    userOutputForm.Invoke(new MethodInvoker(() =>
                    {
                        
                        CleanupAccountControls();
                        buttonLogOff.Enabled = false;
                        OnSyncAccountSignedOut();
                        userOutputForm.LogOffCompleted();
                    }));
                }
                else
                {
                    userOutputForm.ShowLogOffFailMessage();
                    SignInHelper.SyncUserSignOffRollback();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Logoff failed", ex);
                userOutputForm.ShowLogOffFailMessage();
                SignInHelper.SyncUserSignOffRollback();
            }
        }

        private void buttonAddAccount_Click(object sender, EventArgs e)
        {
            // Hands sign-in to SignInHelper; HasSyncUser is the only argument that depends on this
            // control's state.
            SignInHelper.StartLogIn(null, null, null, false, true, false, false, false, HasSyncUser, true);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // ParentForm is resolved once the control is created inside a form, which ties cleanup
            // to the hosting form closing.
            this.ParentForm.FormClosing += new FormClosingEventHandler(ParentForm_FormClosing);
        }

        void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the shared signing-in flag and then unsubscribes and removes every row.
            s_SigningIn = false;
            CleanupAccountControls();
        }

        /// <summary>
        /// Runs on the UI thread. Removing the sync row also resets sync state and raises
        /// SyncAccountSignedOut; removing any other row only updates the panel and the sign-out
        /// button.
        /// </summary>
        void HandleAccountRemoved(AccountControl accountControl)
        {
            accountControl.AccountRemoved -= OnAccountRemoved;
            accountControl.AccountElevated -= OnAccountElevated;
            accountsPanel.Controls.Remove(accountControl);

            buttonLogOff.Enabled = accountsPanel.Controls.Count > 0;
            
            if (accountControl.SyncAccount)
            {
                OnSyncAccountSignedOut();
            }
        }

        void OnAccountRemoved(AccountControl accountControl)
        {
            // Same marshalling as OnAccountElevated; the caller waits until the removal has
            // finished.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => HandleAccountRemoved(accountControl)));
                return;
            }

            HandleAccountRemoved(accountControl);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonLogOff;
        private System.Windows.Forms.Label labelMyAccounts;
        private System.Windows.Forms.Button buttonAddAccount;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Holds one AccountControl per row in a single fixed 530-pixel column and grows or shrinks
        /// with its rows inside the scrolling panel.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel accountsPanel;
        private System.Windows.Forms.Panel scrollBarPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button and label texts set here are replaced by resource strings in Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonAddAccount = new System.Windows.Forms.Button();
            this.buttonLogOff = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.scrollBarPanel = new System.Windows.Forms.Panel();
            this.accountsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelMyAccounts = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.scrollBarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.buttonAddAccount);
            this.flowLayoutPanel1.Controls.Add(this.buttonLogOff);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(15, 287);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(518, 35);
            this.flowLayoutPanel1.TabIndex = 82;
            // 
            // buttonAddAccount
            // 
            this.buttonAddAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAddAccount.AutoSize = true;
            this.buttonAddAccount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonAddAccount.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonAddAccount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAddAccount.Location = new System.Drawing.Point(3, 3);
            this.buttonAddAccount.MinimumSize = new System.Drawing.Size(91, 27);
            this.buttonAddAccount.Name = "buttonAddAccount";
            this.buttonAddAccount.Size = new System.Drawing.Size(91, 27);
            this.buttonAddAccount.TabIndex = 80;
            this.buttonAddAccount.Text = "Add account";
            this.buttonAddAccount.UseVisualStyleBackColor = true;
            this.buttonAddAccount.Click += new System.EventHandler(this.buttonAddAccount_Click);
            // 
            // buttonLogOff
            // 
            this.buttonLogOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLogOff.AutoSize = true;
            this.buttonLogOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonLogOff.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonLogOff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonLogOff.Location = new System.Drawing.Point(100, 3);
            this.buttonLogOff.MinimumSize = new System.Drawing.Size(145, 27);
            this.buttonLogOff.Name = "buttonLogOff";
            this.buttonLogOff.Size = new System.Drawing.Size(145, 27);
            this.buttonLogOff.TabIndex = 9;
            this.buttonLogOff.Text = "Sign out of all accounts";
            this.buttonLogOff.UseVisualStyleBackColor = true;
            this.buttonLogOff.Click += new System.EventHandler(this.buttonLogOff_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.scrollBarPanel);
            this.groupBox1.Location = new System.Drawing.Point(15, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(521, 247);
            this.groupBox1.TabIndex = 81;
            this.groupBox1.TabStop = false;
            // 
            // scrollBarPanel
            // 
            this.scrollBarPanel.AutoScroll = true;
            this.scrollBarPanel.Controls.Add(this.accountsPanel);
            this.scrollBarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollBarPanel.Location = new System.Drawing.Point(3, 16);
            this.scrollBarPanel.Name = "scrollBarPanel";
            this.scrollBarPanel.Size = new System.Drawing.Size(515, 228);
            this.scrollBarPanel.TabIndex = 80;
            // 
            // accountsPanel
            // 
            this.accountsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.accountsPanel.AutoSize = true;
            this.accountsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.accountsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 530F));
            this.accountsPanel.Location = new System.Drawing.Point(0, 0);
            this.accountsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.accountsPanel.Name = "accountsPanel";
            this.accountsPanel.Size = new System.Drawing.Size(530, 0);
            this.accountsPanel.TabIndex = 79;
            // 
            // labelMyAccounts
            // 
            this.labelMyAccounts.AutoSize = true;
            this.labelMyAccounts.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMyAccounts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(37)))), ((int)(((byte)(48)))));
            this.labelMyAccounts.Location = new System.Drawing.Point(15, 15);
            this.labelMyAccounts.Name = "labelMyAccounts";
            this.labelMyAccounts.Size = new System.Drawing.Size(94, 17);
            this.labelMyAccounts.TabIndex = 11;
            this.labelMyAccounts.Text = "My Accounts:";
            // 
            // AccountsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.labelMyAccounts);
            this.Name = "AccountsControl";
            this.Size = new System.Drawing.Size(551, 325);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.scrollBarPanel.ResumeLayout(false);
            this.scrollBarPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
