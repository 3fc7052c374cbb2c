using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Controls;
using DalmeDex.UI.Dialogs;
using GarriRex;
using LeanManagedUtils.Logging;
using SQLiteDal;
using WELSAVO.Interfaces;
using Xunit;
using UserSettings = DalmeDex.UI.Registry.UserSettings;

namespace DalmeDexUI.Tests
{
    [Collection("ui")]
    public class DialogTests
    {
        private readonly UiFixture m_Fixture;

        public DialogTests(UiFixture fixture)
        {
            m_Fixture = fixture;
        }

        private static string Text(string name)
        {
            return DalmeDex.UI.ResourceUtils.getString(name, null);
        }

        private static void Click(Button button)
        {
            button.PerformClick();
        }

        [Fact]
        public void TrayMenuListsAccountsAndFollowsCallsFromOtherThreads()
        {
            using (var dal = m_Fixture.Dal())
            {
                dal.Registrations.InsertRegisteredUser("carol@example.com", m_Fixture.Url, "Carol", true, (int)UserType.User);
            }
            using (var tray = new SystemTrayIconForm(false, false, false))
            {
                SystemTrayIconForm.SetValid();
                var menu = Reflect.Field<ContextMenuStrip>(tray, "m_Menu");
                Reflect.Call(tray, "UpdateMenuState");

                var account = menu.Items.Cast<ToolStripItem>().Single(i => i.Tag is ServerEmailPair && ((ServerEmailPair)i.Tag).Email == "carol@example.com");
                Assert.Equal(m_Fixture.Url, ((ServerEmailPair)account.Tag).Server);
                Assert.True(menu.Items["preferencesToolStripMenuItem"].Enabled);
                // No sync launcher in this run: the sync actions are off.
                Assert.False(menu.Items["pauseResumeToolStripMenuItem"].Enabled);

                var signIn = menu.Items["signInToolStripMenuItem"];
                var other = new Thread(() => tray.DisableSignIn());
                other.Start();
                other.Join();
                UiFixture.PumpUntil(() => !signIn.Enabled);
                tray.EnableSignIn();
                Assert.True(signIn.Enabled);

                // Sign in opens the sign-in screen through SignInHelper, on the tray's thread.
                signIn.PerformClick();
                UiFixture.PumpUntil(() => SingleAuthScreen.Instance != null && SingleAuthScreen.Instance.Visible);
                SingleAuthScreen.Instance.Close();
                Assert.False(SingleAuthScreen.IsSigningIn);
            }
        }

        [Fact]
        public void SyncIntroTextsLieOnItsPicture()
        {
            using (var intro = new DalmeDex.UI.Sync.SyncIntroForm(false))
            {
                intro.Show();
                var picture = Reflect.Field<PictureBox>(intro, "pictureBox1");
                var title = Reflect.Field<Label>(intro, "labelTitle");
                var text = Reflect.Field<Label>(intro, "labelSubtitle");
                Assert.Same(picture, title.Parent);
                Assert.Equal(Text("Intro1Header"), title.Text);
                Assert.True(picture.ClientRectangle.Contains(title.Bounds), "the header is clipped");
                Assert.True(picture.ClientRectangle.Contains(text.Bounds), "the text is clipped");
            }
        }

        [Fact]
        public void MyAccountListsTheSignedInUserButNotTheDomain()
        {
            var screen = new SingleAuthScreen(null, null, m_Fixture.Url, true, true);
            LoginResult? result = null;
            screen.SignInFinished += r => result = r;
            screen.Show();
            screen.SignIn(UiFixture.Alice, m_Fixture.Url, UiFixture.AlicePassword);
            UiFixture.PumpUntil(() => result.HasValue);
            using (var dal = m_Fixture.Dal())
            {
                // The sign-in stores the domain beside the user.
                Assert.NotEmpty(dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.All, (int)UserType.Domain).Rows);
            }
            using (var accounts = new AccountsControl())
            {
                accounts.Initialize();
                var listed = Reflect.Field<Panel>(accounts, "accountsPanel").Controls.OfType<AccountControl>().Select(a => a.EmailAddress).ToList();
                Assert.Contains(UiFixture.Alice, listed);
                Assert.DoesNotContain("example.com", listed);
            }
        }

        [Fact]
        public void SubdomainChoiceGivesTheEngineTheChosenSubdomain()
        {
            using (var tray = new SystemTrayIconForm(false, false, false))
            {
                // The user: picks the second subdomain of the sorted list and presses Done.
                var user = new Thread(() =>
                {
                    SubdomainSelectionDialog dialog;
                    while ((dialog = Application.OpenForms.OfType<SubdomainSelectionDialog>().FirstOrDefault(f => f.IsHandleCreated && f.Visible)) == null)
                    {
                        Thread.Sleep(50);
                    }
                    dialog.Invoke(new MethodInvoker(() =>
                    {
                        Reflect.Field<ComboBox>(dialog, "cmbSubdomain").SelectedIndex = 1;
                        Reflect.Field<Button>(dialog, "buttonDone").PerformClick();
                    }));
                });
                user.IsBackground = true;
                user.Start();
                string chosen = null;
                // The engine's migration thread (017 SyncUtils.StartSync) asks the tray.
                var engine = new Thread(() => chosen = tray.DisplaySubdomainSelection(new System.Collections.Generic.List<string> { "west", "east" }));
                engine.Start();
                UiFixture.PumpUntil(() => !engine.IsAlive);
                Assert.Equal("west", chosen);
            }
        }

        [Fact]
        public void PasswordSignInShowsWrongPasswordAndRegistersTheAccountWithItsPlans()
        {
            var screen = new SingleAuthScreen(null, null, m_Fixture.Url, true, true);
            LoginResult? result = null;
            screen.SignInFinished += r => result = r;
            screen.Show();

            screen.SignIn(UiFixture.Alice, m_Fixture.Url, "not-the-password");
            UiFixture.PumpUntil(() => result.HasValue);
            Assert.Equal(LoginResult.LoginFailedOrUserNotExist, result);
            Assert.Equal(Text("WrongEmailOrPasswordText"), screen.ErrorText);
            Assert.True(SingleAuthScreen.IsSigningIn);

            result = null;
            screen.SignIn(UiFixture.Alice, m_Fixture.Url, UiFixture.AlicePassword);
            UiFixture.PumpUntil(() => result.HasValue);
            Assert.Equal(LoginResult.Success, result);
            Assert.False(SingleAuthScreen.IsSigningIn);
            using (var dal = m_Fixture.Dal())
            {
                Assert.True(dal.Registrations.IsEmailRegistered(UiFixture.Alice, m_Fixture.Url, true));
                // With the user's plans as the server gives them (the seed's secure-transfer mode).
                Assert.Equal("6", dal.Registrations.GetRegisteredUserInfo(UiFixture.Alice, m_Fixture.Url)["SecureTransferMode"].ToString());
            }
        }

        [Fact]
        public void SignInToAnUnreachableServerSaysTheConnectionFailed()
        {
            var screen = new SingleAuthScreen(null, null, null, true, true);
            LoginResult? result = null;
            screen.SignInFinished += r => result = r;
            screen.Show();
            screen.SignIn(UiFixture.Alice, "http://127.0.0.1:9", UiFixture.AlicePassword);
            UiFixture.PumpUntil(() => result.HasValue);
            Assert.Equal(LoginResult.NetworkFailure, result);
            Assert.Equal(Text("NoInternetConnectionMessage"), screen.ErrorText);
            screen.Close();
        }

        [Fact]
        public void NetworkPreferencesAreReadAndSaved()
        {
            var prefs = new NetworkPreferencesControl();
            var form = new Form();
            form.Controls.Add(prefs);
            form.Show();
            UiFixture.PumpUntil(() => prefs.Created);

            // Switches between "no proxy" and "detect", whichever is not the stored one.
            bool toAuto = !Reflect.Field<RadioButton>(prefs, "rd_AutoProxy").Checked;
            string choice = toAuto ? "rd_AutoProxy" : "rd_NoProxy";
            Reflect.Field<RadioButton>(prefs, choice).Checked = true;
            Reflect.Field<CheckBox>(prefs, "chbox_download").Checked = true;
            Reflect.Field<TextBox>(prefs, "txbox_download").Text = "2048";
            Assert.True(prefs.ChangesMade);
            Assert.True(prefs.Save());
            Assert.False(prefs.ChangesMade);
            form.Close();

            using (var dal = m_Fixture.Dal())
            {
                Assert.Equal((long)(toAuto ? ProxyType.AutoDetect : ProxyType.None), dal.Settings.GetIntSysParam("ProxyType"));
            }
            var again = new NetworkPreferencesControl();
            Assert.True(again.LoadPreferences());
            Assert.True(Reflect.Field<RadioButton>(again, choice).Checked);
            Assert.Equal("2048", Reflect.Field<TextBox>(again, "txbox_download").Text);
            // An edit taken back leaves nothing to save, the download limit included.
            var port = Reflect.Field<TextBox>(again, "textBox_Port");
            string stored = port.Text;
            port.Text = stored + "1";
            Assert.True(again.ChangesMade);
            port.Text = stored;
            Assert.False(again.ChangesMade);
            again.Dispose();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ProxyCredentialsAreSavedOnlyWhenTheServerAnswers(bool serverUp)
        {
            string server = Sessions.Instance.EmailServer;
            if (!serverUp)
            {
                Sessions.Instance.EmailServer = "http://127.0.0.1:9";
            }
            try
            {
                ProxyCredentialsDialog dialog = ProxyCredentialsDialog.Instance;
                dialog.Show();
                var credentials = Reflect.Field<ProxyCredentialsControl>(dialog, "m_Credentials");
                credentials.Username = "proxyuser";
                credentials.Password = "secret";
                Click(Reflect.Field<Button>(dialog, "m_OkButton"));

                Assert.Equal(serverUp, dialog.LastConnectionResult == ConnectionError.NoError);
                Assert.Equal(!serverUp, credentials.ShowErrorLabel);
                if (serverUp)
                {
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    using (var dal = m_Fixture.Dal())
                    {
                        Assert.Equal(1, dal.Settings.GetIntSysParam("UsingProxyCredentials"));
                    }
                }
                else
                {
                    dialog.Close();
                }
            }
            finally
            {
                Sessions.Instance.EmailServer = server;
            }
        }

        [Fact]
        public void LogLevelIsSavedToTheInstalledNLogConfig()
        {
            var form = new AdvancedMenuLogLevel();
            form.Show();
            UiFixture.PumpUntil(() => form.Created);
            Reflect.Field<RadioButton>(form, "rdVerbose").Checked = true;

            var restartNotice = UiFixture.AnswerNextMessageBox(DialogResult.OK);
            Click(Reflect.Field<Button>(form, "startButton"));

            Assert.Equal(Text("RestartPluginsMessageBody"), restartNotice());
            Assert.Equal(LoggerSettings.LogMode.Verbose, new BasicConfiguration().GetCurrentLogMode());
            Assert.True(File.Exists(Path.Combine(LeanManagedUtils.InstallInfo.InstallLocation(), BasicConfiguration.ConfigFileName)));
        }

        [Fact]
        public void GenerateLogsRunsTheCollectorAndShowsWhereTheZipWent()
        {
            string zip = Path.Combine(m_Fixture.Folder, "support.zip");
            var dialog = new GenerateLogDialog();
            bool menuReenabled = false;
            dialog.OnEnableGenerateLogsMenuItem += (s, e) => menuReenabled = true;
            dialog.Show();
            var saveFileDialog = Reflect.Field<SaveFileDialog>(dialog, "saveFileDialog");
            saveFileDialog.FileName = zip;

            // What the save dialog's OK does.
            Reflect.Call(dialog, "saveFileDialog_FileOk", saveFileDialog, new System.ComponentModel.CancelEventArgs());
            var progress = Reflect.Field<ProgressBar>(dialog, "progressBar");
            Assert.True(progress.Visible);
            UiFixture.PumpUntil(() => !progress.Visible || dialog.IsDisposed, 120000);

            Assert.False(dialog.IsDisposed, "the collector failed");
            Assert.True(File.Exists(zip));
            Assert.Equal(Text("GenerateLogSaved"), Reflect.Field<Label>(dialog, "descriptionLabel").Text);
            dialog.Close();
            Assert.True(menuReenabled);
        }

        [Fact]
        public void GenerateLogsClosesWhenTheCollectorFails()
        {
            var dialog = new GenerateLogDialog();
            bool menuReenabled = false;
            dialog.OnEnableGenerateLogsMenuItem += (s, e) => menuReenabled = true;
            dialog.Show();
            var saveFileDialog = Reflect.Field<SaveFileDialog>(dialog, "saveFileDialog");
            // The chosen folder is gone by the time the zip is written.
            saveFileDialog.FileName = Path.Combine(m_Fixture.Folder, "gone", "support.zip");

            Reflect.Call(dialog, "saveFileDialog_FileOk", saveFileDialog, new System.ComponentModel.CancelEventArgs());
            UiFixture.PumpUntil(() => dialog.IsDisposed, 120000);
            Assert.True(menuReenabled);
        }

        [Theory]
        [InlineData(WDMBButton.YesNo, DialogResult.Yes)]
        [InlineData(WDMBButton.RemoveReviewCancel, DialogResult.No)]
        public void MessageBoxReturnsTheClickedButton(WDMBButton buttons, DialogResult answer)
        {
            var text = UiFixture.AnswerNextMessageBox(answer);
            Assert.Equal(answer, WDMessageBox.Show("Question?", "Caption", buttons, WDMBIcon.Question));
            Assert.Equal("Question?", text());
        }

        [Fact]
        public void AsyncMessageBoxOfAFormIsClosedByTheForm()
        {
            using (var owner = new GenerateLogDialog())
            {
                // The box runs the message loop of its own thread; the owner is not shown.
                WDMessageBox.ShowAsync(owner, "Sending...", "Caption", WDMBButton.Close, WDMBIcon.None);
                UiFixture.WaitUntil(() => Application.OpenForms.OfType<WDMessageBoxForm>().Any(f => f.Visible));
                ((IBaseForm)owner).CloseLastMessageBox();
                UiFixture.WaitUntil(() => !Application.OpenForms.OfType<WDMessageBoxForm>().Any());
            }
        }

        [Fact]
        public void UserSettingsAreKeptInTheRegistry()
        {
            Assert.False(UserSettings.IsSendTypeSaved);
            UserSettings.SendType = DalmeDexSendType.OnlySecured;
            UserSettings.WhenToSendWithDalmeDex = WhenToSendWithDalmeDex.AboveThresholdOnly;
            UserSettings.Permissions.Never = false;

            Assert.True(UserSettings.IsSendTypeSaved);
            Assert.Equal(DalmeDexSendType.OnlySecured, UserSettings.SendType);
            Assert.Equal(WhenToSendWithDalmeDex.OnlyWhenAttachmentsFileSizeAbove, UserSettings.WhenToSendWithDalmeDex);
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(UserSettings.OUTLOOK_PLUGIN_KEY_NAME))
            {
                // Never is stored inverted: a document that expires has dwHasExp 1.
                Assert.Equal(1, key.GetValue("dwHasExp"));
            }
            Assert.False(UserSettings.Permissions.Never);
        }
    }
}
