using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LogicNP.EZShellExtensions;
using SyncContextMenuExtension.Example;
using Xunit;

namespace SyncContextMenuExtension.Tests
{
    /// <summary>
    /// A chosen command carried to the engine's own operation: the sync engine (012) runs in this
    /// process with Alice's "Projects" synced from stubs/Server, and the extension's channels lead
    /// to its DownloadLauncher and sync server in-process (named pipes don't exist on Mono). Each
    /// operation shows itself by the window the engine opens for it.
    /// </summary>
    public sealed class EngineCommandTests : IClassFixture<SyncedEngine>
    {
        private readonly SyncedEngine m_Engine;

        public EngineCommandTests(SyncedEngine engine)
        {
            m_Engine = engine;
            EngineEnd.Log = TextWriter.Null;
            new EngineEnd().Install();
        }

        [Theory]
        [InlineData("Contracts/agreement.txt", "ShowDetails", "ItemDetailsForm")]
        [InlineData("", "ReSync", "WDMessageBoxForm")] // the workspace: the engine asks before a resync
        [InlineData(null, "UploadWorkspace", "UploadFilesToWorkspaceDialog")] // a file outside the sync folder
        public void ChosenCommand_ReachesTheEnginesOperation(string inProjects, string verb, string opens)
        {
            string path = inProjects == null ? Path.Combine(m_Engine.Folder, "outside.txt") : Path.Combine(m_Engine.Projects, inProjects).TrimEnd('/');
            if (inProjects == null) File.WriteAllText(path, "outside");
            var ext = new DalmeDexContextMenuExt();
            Assert.True(ext.HostInitialize(path));
            ShellMenu menu = ext.HostGetMenu(0);

            Assert.True(ext.HostExecute(menu.Items[0].SubMenu.Items.Single(i => i.Verb.StartsWith(verb + "_{")).Verb));

            // Closed once its thread runs its message loop: Mono handles queued calls while it still
            // shows the form, and a form closed there leaves the loop, and the engine's thread, running.
            Form form = null;
            for (int i = 0; i < 200 && form == null; i++, Thread.Sleep(100))
            {
                form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == opens && f.IsHandleCreated && (bool)f.Invoke(new Func<bool>(() => Application.MessageLoop)));
            }
            Assert.NotNull(form);
            form.Invoke(new MethodInvoker(form.Close));
        }

        [Fact]
        public void SyncedFile_ShowsTheSyncedOverlay_WhileTheEngineSyncs()
        {
            // The engine's sync server holds the event the overlay handlers wait for.
            Assert.True(new WDSyncedOverlayIconsExtension().HostShouldDisplay(Path.Combine(m_Engine.Projects, "Contracts", "agreement.txt"), 0));
        }
    }
}
