using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.Email;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Logic;
using DalmeDex.UI.Properties;
using GarriRex;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// The sign-in window: e-mail, server and (for servers that sign in with a password) the
    /// password. The server's sign-in method decides the way: password, OAuth (the browser sign-in
    /// of SignInHelper.LogInOauth), or device id with e-mail verification (FinishRegDialog). The
    /// server calls run on a worker thread; results come back to this form's thread. Only one
    /// screen is open at a time (Instance, IsSigningIn).
    /// </summary>
    public class SingleAuthScreen : Form
    {
        private static SingleAuthScreen s_Instance;

        private readonly bool m_AddAccountMode;
        private readonly string m_Name;
        private readonly Label m_Header = new Label();
        private readonly Label m_EmailLabel = new Label();
        private readonly ComboBox m_Email = new ComboBox();
        private readonly Label m_ServerLabel = new Label();
        private readonly TextBox m_Server = new TextBox();
        private readonly Label m_PasswordLabel = new Label();
        private readonly TextBox m_Password = new TextBox();
        private readonly Label m_Error = new Label();
        private readonly Button m_SignInButton = new Button();
        private readonly Button m_CancelButton = new Button();

        public static SingleAuthScreen Instance
        {
            get { return s_Instance; }
        }

        public static bool IsSigningIn
        {
            get { return s_Instance != null; }
        }

        public SingleAuthScreen(string email, string name, string server, bool enableServerField, bool addAccountMode)
        {
            m_AddAccountMode = addAccountMode;
            m_Name = name;
            s_Instance = this;

            Icon = Resources.ConfCombined;
            Text = Resources.SignInWindowTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 250);
            Font font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);

            m_Header.Text = addAccountMode ? Resources.SignInAddAccountHeader : Resources.SignInHeader;
            m_Header.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            m_Header.Location = new Point(20, 15);
            m_Header.Size = new Size(380, 20);

            AddRow(m_EmailLabel, Resources.FieldEmailText, m_Email, 50, font);
            AddRow(m_ServerLabel, Resources.FieldServerText, m_Server, 85, font);
            AddRow(m_PasswordLabel, Resources.FieldPasswordText, m_Password, 120, font);
            m_Email.Name = "emailBox";
            m_Email.Text = email ?? string.Empty;
            m_Server.Name = "serverBox";
            m_Server.Text = server ?? Sessions.Instance.EmailServer ?? string.Empty;
            m_Server.Enabled = enableServerField || string.IsNullOrEmpty(m_Server.Text);
            m_Password.Name = "passwordBox";
            m_Password.UseSystemPasswordChar = true;

            m_Error.Name = "errorLabel";
            m_Error.Font = font;
            m_Error.ForeColor = Color.Red;
            m_Error.Location = new Point(20, 155);
            m_Error.Size = new Size(380, 40);
            m_Error.Visible = false;

            m_SignInButton.Text = Resources.ButtonSignInText;
            m_SignInButton.Location = new Point(240, 205);
            m_SignInButton.Size = new Size(80, 27);
            m_SignInButton.Click += SignInButton_Click;
            m_CancelButton.Text = Resources.ButtonCancelText;
            m_CancelButton.Location = new Point(325, 205);
            m_CancelButton.Size = new Size(75, 27);
            m_CancelButton.Click += (s, e) => Close();

            Controls.Add(m_Header);
            Controls.Add(m_Error);
            Controls.Add(m_SignInButton);
            Controls.Add(m_CancelButton);
            AcceptButton = m_SignInButton;
            CancelButton = m_CancelButton;
        }

        /// <summary>
        /// The text of the error line; empty while it is hidden.
        /// </summary>
        public string ErrorText
        {
            get { return m_Error.Visible ? m_Error.Text : string.Empty; }
        }

        /// <summary>
        /// Raised on the form's thread when a sign-in attempt has ended, with its result.
        /// </summary>
        public event Action<LoginResult> SignInFinished;

        /// <summary>
        /// Offers the registered accounts in the e-mail box.
        /// </summary>
        public void LoadAccounts()
        {
            var emails = new List<string>();
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                foreach (DataRow row in dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.All, (int)DalmeDex.Engine.ManagedInterfaces.UserType.User).Rows)
                {
                    string email = row["email"] as string;
                    if (!string.IsNullOrEmpty(email) && !emails.Contains(email))
                    {
                        emails.Add(email);
                    }
                }
            }
            m_Email.Items.Clear();
            m_Email.Items.AddRange(emails.ToArray());
        }

        /// <summary>
        /// A silent start fills the fields from the install properties and goes to the password.
        /// </summary>
        public void SetSilentSignInFields()
        {
            string email, name, server;
            Sessions.Instance.GetSignInSettings(out email, out name, out server);
            if (!string.IsNullOrEmpty(email))
            {
                m_Email.Text = email;
            }
            if (!string.IsNullOrEmpty(server))
            {
                m_Server.Text = server;
            }
            ActiveControl = m_Password;
        }

        /// <summary>
        /// Fills the fields and starts the sign-in as the Sign in button does.
        /// </summary>
        public void SignIn(string email, string server, string password)
        {
            m_Email.Text = email;
            m_Server.Text = server;
            m_Password.Text = password;
            SignInButton_Click(this, EventArgs.Empty);
        }

        private void AddRow(Label label, string text, Control box, int top, Font font)
        {
            label.Text = text;
            label.Font = font;
            label.Location = new Point(20, top + 3);
            label.Size = new Size(90, 18);
            box.Location = new Point(115, top);
            box.Size = new Size(285, 20);
            Controls.Add(label);
            Controls.Add(box);
        }

        private void SignInButton_Click(object sender, EventArgs e)
        {
            string email = m_Email.Text.Trim();
            string server = m_Server.Text.Trim();
            string password = m_Password.Text;
            if (!EmailUtils.IsEmailAddress(email))
            {
                ShowError(Resources.InvalidEmailText);
                return;
            }
            if (string.IsNullOrEmpty(server))
            {
                ShowError(Resources.EnterServerText);
                return;
            }

            m_Error.Visible = false;
            SetBusy(true);
            var thread = new Thread(() => SignInWorker(email, server, password));
            thread.IsBackground = true;
            thread.TrySetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void SignInWorker(string email, string server, string password)
        {
            LoginResult result = LoginResult.Failed;
            bool verificationSent = false;
            try
            {
                SignInType methods = SignInHelper.GetSignInMethods(server, email);
                if (SignInTypeEx.IsOAuth(methods))
                {
                    result = SignInHelper.LogInOauth(email, server, !m_AddAccountMode);
                }
                else if ((methods & SignInType.UsingPassword) == SignInType.UsingPassword || (methods & SignInType.UsingDeviceID) != SignInType.UsingDeviceID)
                {
                    if (string.IsNullOrEmpty(password))
                    {
                        Finish(LoginResult.MissingParameters, Resources.EnterPasswordText);
                        return;
                    }
                    result = SignInWithPassword(email, server, password);
                }
                else
                {
                    result = Sessions.Instance.StartSessionWithDeviceId(email, server);
                    if (result != LoginResult.Success && result != LoginResult.SessionAlreadyStarted)
                    {
                        // Not known on this device yet: register the address and wait for the
                        // verification e-mail's link.
                        Sessions.RegisterUserAndVerify(server, email);
                        verificationSent = true;
                    }
                    else
                    {
                        AfterSignIn(email, server);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Sign-in failed", ex);
                result = LoginResult.NetworkFailure;
            }

            if (verificationSent)
            {
                InvokeOnForm(() => ShowVerificationDialog(email, server));
                return;
            }
            Finish(result, MessageFor(result));
        }

        private LoginResult SignInWithPassword(string email, string server, string password)
        {
            LoginResult result;
            ApiSession apiSession;
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                result = Sessions.Instance.StartSessionWithPassword(email, server, password, dal, out apiSession);
            }
            if (result == LoginResult.Success || result == LoginResult.SessionAlreadyStarted)
            {
                AfterSignIn(email, server);
                // No device lists a password user on the engine's pass over the server's users, so its plans are stored here.
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    Sessions.Instance.UpdateUserPlans(email, server, dal);
                }
            }
            return result;
        }

        /// <summary>
        /// Records the account (verified) and, when no sync is set up yet, makes it the sync
        /// account as the OAuth sign-in does.
        /// </summary>
        private void AfterSignIn(string email, string server)
        {
            Sessions.Instance.SaveAuthenticatedUserWithName(email, server, string.IsNullOrEmpty(m_Name) ? email : m_Name, null);
            Sessions.Instance.NeedToCheckKeysNow = true;
            if (!m_AddAccountMode && !SyncRoots.SyncInitialized())
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.Settings.SetSysParam("EmailServer", server);
                }
                Sessions.Instance.EmailServer = server;
                SyncUtils.Instance.StartSyncThread(email, server);
            }
            if (Sessions.Instance.SystemTrayIconForm != null)
            {
                Sessions.Instance.SystemTrayIconForm.UpdateNewAccounts();
            }
        }

        private void ShowVerificationDialog(string email, string server)
        {
            SetBusy(false);
            Hide();
            var finishRegDialog = new FinishRegDialog(new List<EmailAndServer> { new EmailAndServer(email, server) }, this);
            finishRegDialog.FormClosed += (s, e) =>
            {
                if (finishRegDialog.DialogResult == DialogResult.OK)
                {
                    Close();
                }
            };
            finishRegDialog.Show();
        }

        private static string MessageFor(LoginResult result)
        {
            switch (result)
            {
                case LoginResult.Success:
                case LoginResult.SessionAlreadyStarted:
                case LoginResult.OAuthSessionPending:
                    return null;
                case LoginResult.LoginFailedOrUserNotExist:
                    return Resources.WrongEmailOrPasswordText;
                case LoginResult.LoginForbidden:
                case LoginResult.TOO_MANY_FAILED_ATTEMPTS:
                    return Resources.SignInForbiddenText;
                case LoginResult.NetworkFailure:
                    return Resources.NoInternetConnectionMessage;
                default:
                    return Resources.SignInFailedText;
            }
        }

        private void Finish(LoginResult result, string error)
        {
            InvokeOnForm(() =>
            {
                SetBusy(false);
                if (error != null)
                {
                    ShowError(error);
                }
                if (SignInFinished != null)
                {
                    SignInFinished(result);
                }
                if (error == null)
                {
                    Close();
                }
            });
        }

        private void InvokeOnForm(Action action)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(action);
                }
                else
                {
                    action();
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log.WarnException("Sign-in screen closed before the sign-in ended", ex);
            }
        }

        private void ShowError(string text)
        {
            m_Error.Text = text;
            m_Error.Visible = true;
        }

        private void SetBusy(bool busy)
        {
            m_SignInButton.Enabled = !busy;
            Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (s_Instance == this)
            {
                s_Instance = null;
            }
        }
    }
}
