using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Redemption;
using Unity;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace GarbeVik.Tests
{
    public class AddinTests : IClassFixture<Engine>
    {
        private readonly Engine F;

        public AddinTests(Engine engine)
        {
            F = engine;
        }

        private const string SendProtectedId = "adxRibbonButton_250170df83bb4e1989c8b315e1915bef";
        private const string SendLargeId = "adxRibbonButton_15154111970c42d2b85c03f790610970";
        private const string SettingsId = "adxRibbonButton_fcf8095d9eb44fda95b8a9c7aca268ae";

        [Fact]
        public void ProtectedSend_UploadsAttachments_LinksThemInBody_AndSends()
        {
            using (var host = new OutlookHost())
            {
                var mail = host.NewMail("Report.docx");

                Assert.False(host.Send(mail));
                var sentItems = host.Folder_(rdoDefaultFolders.olFolderSentMail).Items;
                Assert.True(host.PumpUntil(() => sentItems.Count == 1, 30000));

                var sent = sentItems[0];
                Assert.True(sent.Sent);
                // Uploaded by the engine to the server, with the mail's recipients.
                var doc = F.Documents().Single(d => (string)d["Name"] == "Report.docx");
                Assert.Equal(new[] { "bob@partner.test" }, doc["Recipients"].Select(r => (string)r));
                Assert.Contains("/viewer/" + doc["Guid"], sent.HTMLBody);
                Assert.Contains("src=\"" + F.Url + "/assets/images/mail/word.png\"", sent.HTMLBody);
                // The add-in asks for no download permission: a viewable file gets no download link.
                Assert.DoesNotContain("/documents/" + doc["Guid"] + "/download", sent.HTMLBody);
                Assert.Equal(0, sent.Attachments.Count);
                Assert.Empty(host.Folder_(rdoDefaultFolders.olFolderOutbox).Items);
            }
        }

        // A distribution list that holds itself, directly or through another list, is expanded once.
        [Fact]
        public void ProtectedSend_ToAListThatHoldsItself_GoesToItsMembers()
        {
            using (var host = new OutlookHost())
            {
                var team = new RDOAddressEntry { Name = "Team", Members = new RDOAddressEntries() };
                var staff = new RDOAddressEntry { Name = "Staff", Members = new RDOAddressEntries() };
                team.Members.Items.Add(team);
                team.Members.Items.Add(staff);
                staff.Members.Items.Add(new RDOAddressEntry { Name = "Carol", SMTPAddress = "carol@partner.test" });
                staff.Members.Items.Add(team);
                host.Addin.RDOSession.AddressBook.Entries.Add(team);
                var mail = host.NewMail("Team.docx");
                mail.Recipients.Add("Team");

                Assert.False(host.Send(mail));
                Assert.True(host.PumpUntil(() => host.Folder_(rdoDefaultFolders.olFolderSentMail).Items.Count == 1, 30000));

                var doc = F.Documents().Single(d => (string)d["Name"] == "Team.docx");
                Assert.Equal(new[] { "bob@partner.test", "carol@partner.test" }, doc["Recipients"].Select(r => (string)r).OrderBy(r => r));
            }
        }

        // Only a mail with attachments from an account mapped in the settings is taken over; any
        // other goes out through Outlook as it is.
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void Send_LeftToOutlook_WithoutAttachmentsOrMappedAccount(bool withAttachment, bool mapAccount)
        {
            using (var host = new OutlookHost(mapAccount))
            {
                var mail = withAttachment ? host.NewMail("Plain.docx") : host.NewMail();

                Assert.True(host.Send(mail));
                Assert.True(mail.Sent);
                Assert.Equal(0, F.Queued("Plain.docx"));
            }
        }

        [Fact]
        public void ProtectedSend_FailedUpload_LeavesMailUnsentInOutbox()
        {
            using (var host = new OutlookHost())
            {
                // A file the engine's upload policy refuses (its global ignore list).
                var mail = host.NewMail("~notes.docx");

                var outbox = host.Folder_(rdoDefaultFolders.olFolderOutbox).Items;
                // The add-in's pipeline has no error handler: the failure surfaces on Outlook's
                // main thread.
                var error = Record.Exception(() =>
                {
                    host.Send(mail);
                    host.PumpUntil(() => false, 15000);
                });
                Assert.Contains("upload file", error?.GetBaseException().Message);
                Assert.False(mail.Sent);

                Assert.Single(outbox);
                Assert.False(outbox[0].Sent);
                Assert.Equal(1, outbox[0].Attachments.Count);
            }
        }

        [Fact]
        public void Shutdown_StopsTakingOverSends()
        {
            using (var host = new OutlookHost())
            {
                host.Addin.OnBeginShutdown();

                Assert.True(host.Send(host.NewMail("Late.docx")));
                Assert.Equal(0, F.Queued("Late.docx"));
            }
        }

        // Protectable files small enough are attached as they are; others become .wdx link files
        // that hold the path of the chosen file.
        [Fact]
        public void AttachLargeFiles_AttachesSmallProtectableFiles_LinksTheRest()
        {
            using (var host = new OutlookHost())
            {
                var small = host.WriteFile("small.pdf", "x");
                var big = host.WriteFile("big.pdf", new string('x', 4096));
                var archive = host.WriteFile("archive.zip", "x");
                ChooseFilesInNextDialog(small, big, archive);
                var mail = host.NewMail();
                mail.AttachmentItems.MaxAttachmentSize = 1024;
                var inspector = new Outlook.InspectorClass(mail);

                host.RunOnDispatcher(() =>
                {
                    host.Outlook.OpenInspector(inspector);
                    host.Button(SendLargeId).PerformClick(new RibbonControl { Context = inspector });
                });

                Assert.Equal(new[] { "small.pdf", "big.pdf.wdx", "archive.zip.wdx" }, mail.AttachmentItems.Items.Select(a => a.FileName));
                Assert.Equal(big + System.Environment.NewLine, File.ReadAllText(mail.AttachmentItems.Items[1].PathName));
            }
        }

        [Theory]
        [InlineData(SendProtectedId, "EmailSecurityDialog")]
        [InlineData(SettingsId, "SettingPanelForm")]
        public void RibbonButton_OpensItsDialog(string buttonId, string dialog)
        {
            using (var host = new OutlookHost())
            {
                var seen = CloseNextDialog();
                host.Button(buttonId).PerformClick(new RibbonControl { Context = host.Explorer });

                Assert.Equal(new[] { dialog }, seen);
            }
        }

        // The options page saves through the settings provider, which reads the running
        // program's .config file (other parts' tests write settings of their own into the test
        // runner's): the page runs in a domain of its own with the test assembly's config.
        [Fact]
        public void OptionsPage_Apply_SavesCheckedAccounts()
        {
            const string domainName = "GarbeVik.Tests.OptionsPage";
            var config = Path.Combine(Path.GetTempPath(), domainName + "." + System.Guid.NewGuid().ToString("N") + ".config");
            File.Copy(typeof(AddinTests).Assembly.Location + ".config", config);
            var setup = new System.AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(AddinTests).Assembly.Location), ConfigurationFile = config };
            var domain = System.AppDomain.CreateDomain(domainName, null, setup);
            var appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            try
            {
                var run = (OptionsPageRun)domain.CreateInstanceAndUnwrap(typeof(OptionsPageRun).Assembly.FullName, typeof(OptionsPageRun).FullName);
                Assert.Equal(new[] { 2 }, run.ApplyWithSecondAccountChecked());
                var saved = Directory.GetFiles(appData, "user.config", SearchOption.AllDirectories)
                    .Single(f => Path.GetFileName(Path.GetDirectoryName(f)).StartsWith(domainName + "_"));
                Assert.Contains("OutlookAccountId=\"2\"", File.ReadAllText(saved));
            }
            finally
            {
                System.AppDomain.Unload(domain);
                File.Delete(config);
                foreach (var dir in Directory.GetDirectories(appData, domainName + "_*", SearchOption.AllDirectories))
                    Directory.Delete(dir, true);
            }
        }

        // The hyperlink context menu entry shows only when the last right-click in the mail editor
        // was on a selection with hyperlinks.
        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void HyperlinkContextMenu_VisibleOnlyOnHyperlinks(int hyperlinks, bool visible)
        {
            using (var host = new OutlookHost())
            {
                var xml = host.Addin.RaiseRibbonBeforeLoad("");
                Assert.Contains("idMso=\"ContextMenuHyperlink\"", xml);
                Assert.Contains("idMso=\"ContextMenuReadOnlyMailHyperlink\"", xml);

                var word = new Word.ApplicationClass();
                var inspector = new Outlook.InspectorClass(host.NewMail()) { WordEditor = new Word.DocumentClass(word) };
                var selection = new Word.SelectionClass();
                selection.HyperlinkAddresses.AddRange(Enumerable.Repeat("http://127.0.0.1/view/1", hyperlinks));
                host.RunOnDispatcher(() =>
                {
                    host.Outlook.OpenInspector(inspector);
                    word.RaiseWindowBeforeRightClick(selection);
                });

                Assert.Equal(visible, host.Addin.ContextMenuVisible(new RibbonControl()));
            }
        }

        // The send dialog opened with the expiry option the list already shows (one week, its
        // first) still dates the access a week from now.
        [Theory]
        [InlineData(-1)]
        [InlineData((int)Models.DocumentExpirationOption.OneWeek)]
        public void PermissionsControl_InitWithTheShownExpiryOption_ExpiresAWeekFromNow(int expirationOption)
        {
            using (var form = new Form())
            {
                var control = new Forms.RecipientPermissionsControl();
                form.Controls.Add(control);
                control.Init(new Models.Permission { DefaultExpirationDays = 7 }, WELSAVO.Interfaces.ForwardTypes.ANYONE_WITH_RECEIPIENTS_DOMAIN, true, true, expirationOption, -1, true, false);

                control.GetPermissions(out var permissions, out _, out _, out int option);
                Assert.Equal((int)Models.DocumentExpirationOption.OneWeek, option);
                var expires = System.DateTimeOffset.FromUnixTimeSeconds(permissions.ExpirationDate).UtcDateTime;
                Assert.InRange(expires, System.DateTime.UtcNow.AddDays(7).AddMinutes(-1), System.DateTime.UtcNow.AddDays(7));
            }
        }

        private static List<string> CloseNextDialog()
        {
            var seen = new List<string>();
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen.Add(form.GetType().Name);
                    form.Close();
                    timer.Dispose();
                }
            };
            timer.Start();
            return seen;
        }

        // As a user picks files in the add-in's file dialog: their names typed into its file-name
        // box (quoted, as it takes several), then Open.
        private static void ChooseFilesInNextDialog(params string[] files)
        {
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Dispose();
                AllControls(dialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = string.Join(" ", files.Select(f => "\"" + f + "\""));
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
        }

        internal static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in AllControls(child))
                    yield return grandChild;
            }
        }
    }

    public class OptionsPageRun : System.MarshalByRefObject
    {
        /// <summary>Opens the options page, checks the second account, presses Apply; returns the saved keys as read back.</summary>
        public int[] ApplyWithSecondAccountChecked()
        {
            using (var host = new OutlookHost(mapAccount: false))
            {
                host.Addin.RDOSession.Accounts.Add(new RDOAccount { ID = 9, Index = 2, Name = "Home", SMTPAddress = "home@example.test" });
                using (var form = new Form())
                {
                    var page = new Forms.SettingPanel.WDAddInPropertyPage(host.Addin.InjectionContainer);
                    form.Controls.Add(page);
                    form.Show();
                    var list = AddinTests.AllControls(page).OfType<CheckedListBox>().Single();
                    // As a click does: the item is selected, then checked.
                    list.SelectedIndex = 1;
                    list.SetItemChecked(1, true);
                    page.RaiseApply();
                }
                return new Settings.SettingsController().DalmeDexOutlookEmails.Keys.ToArray();
            }
        }
    }
}
