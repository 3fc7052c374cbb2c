using System;
using System.Windows.Forms;
using System.Drawing;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Logic;
using DalmeDex.UI.Dialogs;

namespace DalmeDex.UI.Controls
{
    public partial class AccountControl : UserControl
    {
        /// <summary>
        /// Backing field for SyncAccount. The setter also restyles primaryLabel, so assign through
        /// the property.
        /// </summary>
        private bool m_IsSyncAccount;

        /// <summary>
        /// Is this a synchronization account.
        /// Only one such account can exists at the same time.
        /// </summary>
        public bool SyncAccount
        {
            get { return m_IsSyncAccount; }

            set
            {
                m_IsSyncAccount = value;

                if (value)
                {
                    this.primaryLabel.Text = Properties.Resources.FieldSyncAccountText;
                    // An empty link area leaves the sync account's label as plain, unclickable
                    // text.
                    this.primaryLabel.LinkArea = new LinkArea(0, 0);
                    this.primaryLabel.Font = new Font(this.primaryLabel.Font, FontStyle.Bold);
                }
                else
                {
                    this.primaryLabel.Text = Properties.Resources.FieldMakeSyncAccountText;
                    // The whole text is the link, so a click anywhere on it starts elevation.
                    primaryLabel.LinkArea = new LinkArea(0, primaryLabel.Text.Length);
                    this.primaryLabel.Font = new Font(this.primaryLabel.Font, FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// The email server address.
        /// The email primary key and a part of the unique account key.
        /// The second part is the email address.
        /// </summary>
        public string EmailServer { get; protected set; }

        /// <summary>
        /// The email address.
        /// The email primary key and a part of the unique account key.
        /// The second part is the email server address.
        /// </summary>
        public string EmailAddress { get; protected set; }

        /// <summary>
        /// Called when the account is removed.
        /// </summary>
        public event Action<AccountControl> AccountRemoved;

        /// <summary>
        /// Called when the account is elevated (to syn account).
        /// </summary>
        public event Action<AccountControl> AccountElevated;

        /// <summary>
        /// Called when the account is about to be elevated (to syn account).
        /// In this stage, nothing is done yet. The elevatoin can not be interupted at this stage.
        /// </summary>
        public event Action AccountElevating;

        public AccountControl(bool isSyncAccount, string emailAddress, string serverAddress = null)
        {
            InitializeComponent();

            EmailAddress = emailAddress;
            EmailServer = serverAddress;

            // Captured before SyncAccount is set, which may swap the label's font for a bold one.
            // This keeps the measurement below on the designer's regular font.
            var font = primaryLabel.Font;

            SyncAccount = isSyncAccount;

            serverLabel.Text = EmailServer;
            emailLabel.Text = EmailAddress;

            signOutLabel.Text = Properties.Resources.FieldSignOutText;
            // Right-aligns the sign-out link with the separator's right edge. With the designer
            // sizes, a 52-pixel label gives 18 + 475 - 52 + 4 = 445.
            signOutLabel.Location = new Point(separatorPictureBox.Right - signOutLabel.Width + 4, signOutLabel.Top); // 4 for padding

            // Measured with the longer "make sync" text in either state, so the label keeps the
            // same left edge and has room for the longer text with a 20-pixel gap before the
            // sign-out link.
            primaryLabel.Location =
                new Point(signOutLabel.Left
                              - 20
                              - TextRenderer.MeasureText(Properties.Resources.FieldMakeSyncAccountText, font).Width,
                          primaryLabel.Top);
        }

        /// <summary>
        /// Make the prerequisite settings before the account is signed off.
        /// Should there be a failure/user cancel in the appropriate account form, these settings should roll back.
        /// </summary>
        public bool LogOffSyncUserPreperations(UserOutputForm userOutputForm)
        {
            // Only the sync account needs preparation before sign-off.
            if (!SyncAccount)
                return true;

            return SignInHelper.SyncUserSignOffPreperations(userOutputForm, false);
        }

        /// <summary>
        /// Rollbacks the log off settings in case the account was not signed off successfully.
        /// </summary>
        private void RollBackLogOff(UserOutputForm userOutputForm)
        {
            userOutputForm.ShowLogOffFailMessage();

            if (SyncAccount)
                SignInHelper.SyncUserSignOffRollback();
        }

        /// <summary>
        /// Sign off the account.
        /// </summary>
        private void LogOff(UserOutputForm userOutputForm)
        {
            // Sign-in stays disabled while the sign-off runs and is re-enabled once it finishes,
            // whether it succeeds or fails.
            Sessions.Instance.SystemTrayIconForm.DisableSignIn();

            // If preparation fails, nothing is signed out and no rollback runs.
            if (LogOffSyncUserPreperations(userOutputForm))
            {
                // The argument order is address then server, the reverse of SwitchUsers. A
                // failure that throws is rolled back like one that returns false.
                bool loggedOff;
                try
                {
                    loggedOff = Sessions.Instance.LogoffSingleUser(EmailAddress, EmailServer, SyncAccount);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Logoff failed", ex);
                    loggedOff = false;
                }
                if (loggedOff)
                {
                    // This runs on the background thread, so handlers must marshal any control
                    // access to the UI thread.
                    if (AccountRemoved != null)
                        AccountRemoved.Invoke(this);

                    userOutputForm.LogOffCompleted();
                }
                else
                {
                    RollBackLogOff(userOutputForm);
                }
            }

            Sessions.Instance.SystemTrayIconForm.EnableSignIn();
        }

        private void signOutLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var form = new UserOutputForm(UserOutputForm.Actions.SignOut);
            // The worker starts only after the dialog has a handle, so it can call into the form
            // while ShowDialog blocks.
            form.HandleCreated +=
                (_sender, _e) =>
                {
                    // create a new thread to do the Logout process
                    System.Threading.Thread backgroundThread = new System.Threading.Thread(() => LogOff(form));
                    // set the new thread STA;
                    backgroundThread.SetApartmentState(System.Threading.ApartmentState.STA);
                    backgroundThread.Start();
                };
            form.ShowDialog();
        }

        private void primaryLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Fires before the switch, even if the switch then fails.
            if (AccountElevating != null)
                AccountElevating.Invoke();

            bool switched = SignInHelper.SwitchUsers(EmailServer, EmailAddress);

            // It takes some time that the eds update the status to be used which happens quite fast
            System.Threading.Thread.Sleep(500);

            // Raised only when the switch succeeded.
            if (switched && AccountElevated != null)
                AccountElevated.Invoke(this);
        }
    }
}
