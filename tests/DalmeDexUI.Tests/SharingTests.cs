using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Controls;
using DalmeDex.UI.Controls.Common;
using DalmeDex.UI.Dialogs;
using WELSAVO.Interfaces;
using Xunit;

namespace DalmeDexUI.Tests
{
    [Collection("ui")]
    public class SharingTests
    {
        private readonly UiFixture m_Fixture;

        public SharingTests(UiFixture fixture)
        {
            m_Fixture = fixture;
            m_Fixture.EnsureSyncUser();
        }

        private static string Text(string name)
        {
            return DalmeDex.UI.ResourceUtils.getString(name, null);
        }

        [Fact]
        public void ShareWorkspaceHandsTheChoicesToTheEngineAndShowsItsErrors()
        {
            string folder = Path.Combine(m_Fixture.Folder, "Team plans");
            Directory.CreateDirectory(folder);
            var dialog = new ShareWorkspaceDialog(folder, true, true);
            ShareWorkspaceDialog shared = null;
            dialog.ShareButtonClicked += d => shared = d;
            dialog.Show();
            var start = Reflect.Field<Button>(dialog, "startButton");
            Assert.False(start.Enabled);

            Reflect.Field<RecipientsBox>(dialog, "Recipients").AddRecipient("bob@example.com", EntityType.USER, "Bob");
            var roles = Reflect.Field<ComboBox>(dialog, "cmbRoles");
            roles.SelectedIndex = roles.FindStringExact(Text("WSSelectionRoleVisitor"));
            Assert.True(start.Enabled);
            start.PerformClick();

            Assert.Same(dialog, shared);
            Assert.Equal("bob@example.com", dialog.GetAllUsers().Single().Address);
            // The 5.1.0 server gives the role list: the chosen role goes back under its server name.
            Assert.Equal("VISITORS", dialog.BuiltGroupRole);
            Assert.EndsWith(Text("ShareWorkspaceSyncAndShareAdditionalMessageText") + System.Environment.NewLine, dialog.Message);

            // The engine reports a failure from its own thread: a message, then the form is editable again.
            var error = UiFixture.AnswerNextMessageBox(DialogResult.OK);
            var engine = new Thread(() => dialog.Failed(ShareWorkspaceDialog.ErrorOption.FailedToCreate));
            engine.Start();
            UiFixture.PumpUntil(() => !engine.IsAlive);
            Assert.Equal(string.Format(Text("ShareWorkspaceCreateErrorMessageText"), "Team plans"), error());
            Assert.True(start.Enabled);
            dialog.Close();
        }

        [Fact]
        public void SendFileQueuesTheFileForTheRecipients()
        {
            string file = Path.Combine(m_Fixture.Folder, "report.txt");
            File.WriteAllText(file, "quarterly report");
            int before;
            using (var dal = m_Fixture.Dal())
            {
                before = dal.Uploads.GetAllUploads().Rows.Count;
            }

            var dialog = new SendFileDialog(UiFixture.Alice, file, false);
            dialog.Show();
            Reflect.Field<RecipientsBox>(dialog, "recipientsBox").AddRecipient("bob@example.com", EntityType.USER, "Bob");
            Reflect.Field<Button>(dialog, "startButton").PerformClick();
            UiFixture.PumpUntil(() => dialog.IsDisposed);

            string docId = null;
            UiFixture.PumpUntil(() =>
            {
                using (var dal = m_Fixture.Dal())
                {
                    var uploads = dal.Uploads.GetAllUploads().Rows;
                    if (uploads.Count == before) return false;
                    docId = (string)uploads[uploads.Count - 1]["docid"];
                    return true;
                }
            });
            using (var dal = m_Fixture.Dal())
            {
                var doc = dal.Documents.GetDocumentById(docId);
                Assert.Equal("bob@example.com", doc["recipients"]);
                Assert.Equal(file, doc["path"]);
            }
            UiFixture.CloseMessageBoxes();
        }

        [Fact]
        public void UploadToWorkspaceQueuesTheFilesForTheChosenWorkspace()
        {
            string file = Path.Combine(m_Fixture.Folder, "minutes.txt");
            File.WriteAllText(file, "minutes");
            // The engine's room source (012), on the sync user signed in above.
            Sessions.Instance.DownloadManager = DalmeDex.Engine.ContentModule.DownloadManager.Instance;
            var tray = new SystemTrayIconForm(false, false, false);
            Sessions.Instance.SystemTrayIconForm = tray;
            try
            {
                var dialog = new UploadFilesToWorkspaceDialog(new[] { file });
                dialog.Show();
                var tree = Reflect.Field<RoomSelectionTreeControl>(dialog, "roomTreeViewSelection");
                UiFixture.PumpUntil(() => tree.Nodes.Count > 0);
                var projects = tree.Nodes.Cast<TreeNode>().OfType<RoomNode>().Single(n => n.Text == "Projects");

                // A click on the workspace, as the user makes it.
                var click = new MouseEventArgs(MouseButtons.Left, 1, projects.Bounds.X + 5, projects.Bounds.Y + 3, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { click });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { click });
                UiFixture.PumpUntil(() => tree.SelectedNode == projects);
                var upload = Reflect.Field<Button>(dialog, "saveButton");
                Assert.True(upload.Enabled);
                upload.PerformClick();

                UiFixture.PumpUntil(() =>
                {
                    using (var dal = m_Fixture.Dal())
                    {
                        return dal.ManualUploads.GetUploads().Rows.Cast<System.Data.DataRow>()
                            .Any(r => (string)r["FULL_PATH"] == file && System.Convert.ToInt32(r["ROOM_ID"]) == projects.Room.Id);
                    }
                });
            }
            finally
            {
                Sessions.Instance.DownloadManager = null;
                Sessions.Instance.SystemTrayIconForm = null;
                tray.Dispose();
            }
        }
    }
}
