using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DalmeDex.Engine.ManagedInterfaces;
using LogicNP.EZShellExtensions;

namespace SyncContextMenuExtension.Example
{
    /// <summary>
    /// Plays Explorer for the extension: loads it, hands it a selection in a sync folder made
    /// here, asks for the menu, executes an item, and asks each overlay handler about two files.
    /// </summary>
    internal static class Program
    {
        private const string SyncRunningEvent = "SyncIsRunningMangedEvent-{1A1BB77F-150C-400F-B8A6-1A88FFFEAC35}";

        private static int Main()
        {
            string temp = Path.Combine(Path.GetTempPath(), "scme-example-" + Guid.NewGuid().ToString("N"));
            string root = Path.Combine(temp, "DalmeDex");
            string report = Path.Combine(root, "Room", "Reports", "q3.txt");
            string notes = Path.Combine(root, "Room", "notes.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(report));
            File.WriteAllText(report, "Q3");
            File.WriteAllText(notes, "notes");
            try
            {
                Console.WriteLine("Explorer loads DalmeDexContextMenuExt; selection: " + report);
                try
                {
                    new DalmeDexContextMenuExt().HostInitialize(report);
                }
                catch (InvalidOperationException e)
                {
                    Console.WriteLine("  the channel call (net.pipe .../SyncServer) fails here: " + e.Message);
                }

                Console.WriteLine("In-process engine end put in the channel fields (commands go to 012's DownloadLauncher; no engine is signed in, so this example answers the questions).");
                new EngineEnd(root, new Dictionary<string, OverlayIcon> { { notes, OverlayIcon.Synced }, { report, OverlayIcon.Syncing } }).Install();

                var ext = new DalmeDexContextMenuExt();
                Console.WriteLine("OnInitializeEx: " + ext.HostInitialize(report));
                ShellMenu menu = ext.HostGetMenu(0);
                Console.WriteLine("Menu:");
                string lockVerb = null;
                foreach (ShellMenuItem top in menu.Items)
                {
                    Console.WriteLine("  " + top.Caption);
                    foreach (ShellMenuItem item in top.SubMenu.Items)
                    {
                        Console.WriteLine("    " + item.Caption + (item.Enabled ? "" : " (disabled)"));
                        lockVerb = item.Verb.StartsWith("LockFile_") ? item.Verb : lockVerb;
                    }
                }

                Console.WriteLine("Execute: Lock file");
                Console.WriteLine("  handled: " + ext.HostExecute(lockVerb));

                Console.WriteLine("Overlays (the engine's sync-running event created here; Mono's named events are process-local):");
                using (new EventWaitHandle(false, EventResetMode.ManualReset, SyncRunningEvent))
                {
                    foreach (var handler in new SyncContextMenuExtension.WDOverlayIconsExtension[] { new WDLockedOverlayIconsExtension(), new WDSyncedOverlayIconsExtension(), new WDAnnotationsOverlayIconsExtension(), new WDSyncingOverlayIconsExtension() })
                    {
                        foreach (string file in new[] { notes, report })
                        {
                            Console.WriteLine("  {0} {1}: {2}", handler.GetType().Name, Path.GetFileName(file), handler.HostShouldDisplay(file, 0));
                        }
                        Console.WriteLine("  {0} icon: {1}", handler.GetType().Name, handler.HostGetIconFileAndIndex().IconFile);
                    }
                }
                return 0;
            }
            finally
            {
                Directory.Delete(temp, true);
            }
        }
    }
}
