using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DalmeDex.Engine.ManagedInterfaces;
using LogicNP.EZShellExtensions;
using Microsoft.Win32;
using Xunit;

namespace SyncContextMenuExtension.Tests
{
    /// <summary>
    /// Explorer's part played through the LogicNP stand-in's host helpers; the engine end of the
    /// pipes is an EngineFake in the extension's channel fields (named pipes don't exist on Mono).
    /// Sync folder: Root/Room (workspace) with Room/sub/doc.txt; outside: Outside/out.txt and
    /// RootOld/out.txt (a sibling whose name begins with the sync folder's).
    /// The fake gives the menu's permission cases, a failing channel and the overlay icons;
    /// chosen commands go to the real engine (EngineCommandTests).
    /// </summary>
    public sealed class ExtensionTests : IDisposable
    {
        private readonly string m_Temp = Path.Combine(Path.GetTempPath(), "scme-tests-" + Guid.NewGuid().ToString("N"));
        private readonly EngineFake m_Engine = new EngineFake();
        private readonly Dictionary<string, string> m_Paths;

        public ExtensionTests()
        {
            string root = Path.Combine(m_Temp, "DalmeDex");
            m_Paths = new Dictionary<string, string>
            {
                { "root", root },
                { "workspace", Path.Combine(root, "Room") },
                { "file", Path.Combine(root, "Room", "sub", "doc.txt") },
                { "outsideFile", Path.Combine(m_Temp, "Outside", "out.txt") },
                { "outsideFolder", Path.Combine(m_Temp, "Outside") },
                { "siblingFile", Path.Combine(m_Temp, "DalmeDexOld", "out.txt") },
            };
            Directory.CreateDirectory(Path.Combine(root, "Room", "sub"));
            Directory.CreateDirectory(m_Paths["outsideFolder"]);
            File.WriteAllText(m_Paths["file"], "x");
            File.WriteAllText(m_Paths["outsideFile"], "x");
            Directory.CreateDirectory(Path.GetDirectoryName(m_Paths["siblingFile"]));
            File.WriteAllText(m_Paths["siblingFile"], "x");

            m_Engine.Install(root);
            m_Engine.Returns["IsRoomSynced"] = true;
            m_Engine.Returns["ServerHasNewShare"] = true;
            m_Engine.Returns["GetUserPermissionsForRoom"] = true;
            m_Engine.Outs["GetGeneralUserPermissions"] = Enumerable.Repeat((object)true, 8).ToArray();
            m_Engine.Outs["GetUserPermissionsForRoom"] = Enumerable.Repeat((object)true, 12).ToArray();
            m_Engine.Outs["IsLocked"] = new object[] { null };
        }

        public void Dispose()
        {
            Directory.Delete(m_Temp, true);
        }

        private DalmeDexContextMenuExt Menu(string selection, out ShellMenu menu, ShellExecuteFlags flags = 0)
        {
            var ext = new DalmeDexContextMenuExt();
            Assert.True(ext.HostInitialize(m_Paths[selection]));
            menu = ext.HostGetMenu(flags);
            return ext;
        }

        private static string Verbs(ShellMenu menu)
        {
            return string.Join(",", menu.Items.SelectMany(i => i.SubMenu.Items)
                .Select(i => (i.Enabled ? "" : "-") + i.Verb.Substring(0, i.Verb.IndexOf("_{", StringComparison.Ordinal))));
        }

        [Theory]
        [InlineData("root", "", "LaunchWebsite,SyncedWSs")]
        [InlineData("workspace", "", "Share,CopyLinkWs,ShowDetails,ReSync,ViewInWebRoom")]
        [InlineData("file", "", "Share,SendFromWS,SignWithDocuSign,CopyLinkWs,LockFile,CreateAnnotations,FileTrackActivity,ShowDetails,GetLink")]
        [InlineData("file", "locked", "Share,SendFromWS,SignWithDocuSign,CopyLinkWs,UnlockFile,CreateAnnotations,FileTrackActivity,ShowDetails,GetLink")]
        [InlineData("file", "roomReadOnly", "Share,ShowDetails,FileTrackActivity")]
        [InlineData("file", "noDownload", "")]
        [InlineData("file", "roomUnknown", "")]
        [InlineData("file", "drag", "")]
        [InlineData("outsideFile", "", "SendFile,SyncFile,UploadWorkspace")]
        [InlineData("outsideFile", "noComposer", "-SendFile,-SyncFile,-UploadWorkspace")]
        [InlineData("siblingFile", "", "SendFile,SyncFile,UploadWorkspace")]
        [InlineData("outsideFolder", "", "SyncFolder,ShareFolder")]
        public void Submenu_ShowsTheItemsTheSelectionAndPermissionsAllow(string selection, string change, string expected)
        {
            object[] general = m_Engine.Outs["GetGeneralUserPermissions"];
            object[] room = m_Engine.Outs["GetUserPermissionsForRoom"];
            switch (change)
            {
                case "locked":
                    m_Engine.Returns["IsLocked"] = true;
                    m_Engine.Outs["IsLocked"] = new object[] { "ann" };
                    break;
                case "roomReadOnly": // no consumer, edit nor room-share rights
                    room[3] = room[8] = room[11] = false;
                    break;
                case "noDownload": general[7] = false; break;
                case "roomUnknown": m_Engine.Returns["GetUserPermissionsForRoom"] = false; break;
                case "noComposer": general[1] = false; break;
            }

            Menu(selection, out ShellMenu menu, change == "drag" ? ShellExecuteFlags.DRAG : 0);

            Assert.Equal(expected, Verbs(menu));
            // The top item stays only with a non-empty submenu.
            Assert.Equal(expected.Length > 0 ? 1 : 0, menu.ItemCount);
            Assert.True(menu.ItemCount == 0 || menu.Items[0].Bitmap != null); // Resources.sync_account_tp loads
            if (change == "locked")
            {
                Assert.Contains(menu.Items[0].SubMenu.Items, i => i.Caption.Contains("ann"));
            }
        }

        [Fact]
        public void Selection_SeveralItemsWithAFolder_GivesNoMenu()
        {
            Assert.False(new DalmeDexContextMenuExt().HostInitialize(m_Paths["file"], m_Paths["workspace"]));
        }

        /// <summary>A channel factory that hands out the fake, so the extension's retry on a fresh channel reaches it too.</summary>
        private sealed class FakeFactory : System.ServiceModel.ChannelFactory<IDownloadLauncher>
        {
            private readonly EngineFake m_Fake;

            public FakeFactory(EngineFake fake) : base(new System.ServiceModel.NetNamedPipeBinding(), new System.ServiceModel.EndpointAddress("net.pipe://localhost/test"))
            {
                m_Fake = fake;
            }

            public override IDownloadLauncher CreateChannel(System.ServiceModel.EndpointAddress address, Uri via)
            {
                return (IDownloadLauncher)m_Fake.GetTransparentProxy();
            }
        }

        [Fact]
        public void ChosenCommand_NoEngineListening_RetriesOnceThenTellsTheUser()
        {
            var ext = Menu("file", out ShellMenu menu);
            m_Engine.Throws["LockFile"] = new System.ServiceModel.EndpointNotFoundException("no pipe");
            EngineFake.SetStatic(typeof(DalmeDexContextMenuExt), "m_pipeFactory", new FakeFactory(m_Engine));
            string shown = null;
            var close = new System.Windows.Forms.Timer { Interval = 200 };
            close.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                {
                    shown = f.Text;
                    f.Close();
                }
            };
            close.Start();
            try
            {
                Assert.True(ext.HostExecute(menu.Items[0].SubMenu.Items.Single(i => i.Verb.StartsWith("LockFile_{")).Verb));
            }
            finally
            {
                close.Dispose();
                EngineFake.SetStatic(typeof(DalmeDexContextMenuExt), "m_pipeFactory", null);
            }
            Assert.Equal(2, m_Engine.Calls.Count(c => c.StartsWith("LockFile(")));
            Assert.Equal("DalmeDex Sync", shown);
        }

        [Theory]
        [InlineData(OverlayIcon.Synced, true, "Synced")]
        [InlineData(OverlayIcon.Syncing, true, "Syncing")]
        [InlineData(OverlayIcon.Error, true, "")]
        [InlineData(OverlayIcon.Synced, false, "")]
        public void Overlay_ShowsOnlyTheHandlerOfTheEnginesIcon(OverlayIcon icon, bool syncRunning, string expected)
        {
            m_Engine.Returns["GetOverlayIconForFile"] = icon;
            WDOverlayIconsExtension[] handlers = { new WDLockedOverlayIconsExtension(), new WDSyncedOverlayIconsExtension(), new WDAnnotationsOverlayIconsExtension(), new WDSyncingOverlayIconsExtension() };
            EventWaitHandle running = syncRunning ? new EventWaitHandle(false, EventResetMode.ManualReset, "SyncIsRunningMangedEvent-{1A1BB77F-150C-400F-B8A6-1A88FFFEAC35}") : null;
            try
            {
                string shown = string.Join(",", handlers.Where(h => h.HostShouldDisplay(m_Paths["file"], 0))
                    .Select(h => h.GetType().Name.Substring(2, h.GetType().Name.IndexOf("Overlay") - 2)));
                Assert.Equal(expected, shown);
            }
            finally
            {
                running?.Dispose();
            }
            Assert.Equal(syncRunning ? new[] { "GetOverlayIconForFile(" + m_Paths["file"] + ")" } : new string[0], m_Engine.Calls.Distinct());
            Assert.Equal("overlay_syncing.ico", Path.GetFileName(handlers[3].HostGetIconFileAndIndex().IconFile));
        }

        [Fact]
        public void Register_WritesTheHandlerKeysAndParksTheUrlChoice()
        {
            const string userChoice = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.url\UserChoice";
            const string handler = @"Software\Classes\*\shellex\ContextMenuHandlers\DalmeDexContextMenuExt";
            const string clsid = "{573848EC-0631-4E58-9A87-4AF24C2A8489}";
            // InstallInfo reads "allusersprofile" (names are case-sensitive off Windows). The DLL is
            // not under it: a per-user install.
            string oldProfile = Environment.GetEnvironmentVariable("allusersprofile");
            Environment.SetEnvironmentVariable("allusersprofile", m_Temp);
            var undo = new List<string>();
            RegistryKey hkcu = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
            foreach (string key in new[] { handler, @"Software\Classes\Directory\shellex\ContextMenuHandlers\DalmeDexContextMenuExt",
                @"Software\Classes\InternetShortcut\shellex\ContextMenuHandlers\DalmeDexContextMenuExt", @"Software\Classes\CLSID\" + clsid, userChoice })
            {
                // Remember the topmost key that this test makes, to remove it afterwards.
                string[] parts = key.Split('\\');
                for (int i = 1; i <= parts.Length; i++)
                {
                    string path = string.Join("\\", parts, 0, i);
                    using (RegistryKey k = hkcu.OpenSubKey(path)) { if (k == null) { undo.Add(path); break; } }
                }
            }
            try
            {
                using (RegistryKey k = hkcu.CreateSubKey(userChoice)) { k.SetValue("Progid", "IE.AssocFile.URL"); }

                DalmeDexContextMenuExt.Register(typeof(DalmeDexContextMenuExt));

                using (RegistryKey k = hkcu.OpenSubKey(handler)) { Assert.Equal(clsid, k?.GetValue(null)); }
                using (RegistryKey k = hkcu.OpenSubKey(@"Software\Classes\CLSID\" + clsid + @"\InprocServer32")) { Assert.Equal(typeof(DalmeDexContextMenuExt).FullName, k?.GetValue("Class")); }
                using (RegistryKey k = hkcu.OpenSubKey(userChoice))
                {
                    Assert.Null(k.GetValue("Progid"));
                    Assert.Equal("IE.AssocFile.URL", k.GetValue("Progid_"));
                }

                DalmeDexContextMenuExt.UnRegister(typeof(DalmeDexContextMenuExt));

                using (RegistryKey k = hkcu.OpenSubKey(handler)) { Assert.Null(k); }
                using (RegistryKey k = hkcu.OpenSubKey(@"Software\Classes\CLSID\" + clsid)) { Assert.Null(k); }
                using (RegistryKey k = hkcu.OpenSubKey(userChoice)) { Assert.Equal("IE.AssocFile.URL", k.GetValue("Progid")); }
            }
            finally
            {
                Environment.SetEnvironmentVariable("allusersprofile", oldProfile);
                foreach (string path in undo.Distinct().OrderByDescending(p => p.Length))
                {
                    hkcu.DeleteSubKeyTree(path, false);
                }
                using (RegistryKey k = hkcu.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved", true)) { k?.DeleteValue(clsid, false); }
            }
        }
    }
}
