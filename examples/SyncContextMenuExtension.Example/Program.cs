using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LogicNP.EZShellExtensions;

namespace SyncContextMenuExtension.Example
{
    /// <summary>
    /// Plays Explorer for the extension: starts the sync engine (012) in this process against
    /// stubs/Server with Alice's workspace "Projects" synced, loads the extension, hands it a
    /// selection in the sync folder, asks for the menu, executes an item, and asks each overlay
    /// handler about a synced file and a new one.
    /// </summary>
    internal static class Program
    {
        private const string SyncRunningEvent = "SyncIsRunningMangedEvent-{1A1BB77F-150C-400F-B8A6-1A88FFFEAC35}";

        private static int Main()
        {
            Console.WriteLine("Starting stubs/Server and the sync engine (012) in-process; Alice syncs \"Projects\"...");
            using (var engine = new SyncedEngine())
            {
                string agreement = Path.Combine(engine.Projects, "Contracts", "agreement.txt");
                Console.WriteLine("Engine on " + engine.Url + "; synced: " + agreement);

                Console.WriteLine("Explorer loads DalmeDexContextMenuExt; selection: " + agreement);
                try
                {
                    new DalmeDexContextMenuExt().HostInitialize(agreement);
                }
                catch (InvalidOperationException e)
                {
                    Console.WriteLine("  the channel call (net.pipe .../SyncServer) fails here: " + e.Message);
                }

                Console.WriteLine("The channels carried in-process to the engine's DownloadLauncher and sync server:");
                new EngineEnd().Install();

                var ext = new DalmeDexContextMenuExt();
                Console.WriteLine("OnInitializeEx: " + ext.HostInitialize(agreement));
                ShellMenu menu = ext.HostGetMenu(0);
                Console.WriteLine("Menu:");
                string detailsVerb = null;
                foreach (ShellMenuItem top in menu.Items)
                {
                    Console.WriteLine("  " + top.Caption);
                    foreach (ShellMenuItem item in top.SubMenu.Items)
                    {
                        Console.WriteLine("    " + item.Caption + (item.Enabled ? "" : " (disabled)"));
                        detailsVerb = item.Verb.StartsWith("ShowDetails_") ? item.Verb : detailsVerb;
                    }
                }

                Console.WriteLine("Execute: Show details");
                Console.WriteLine("  handled: " + ext.HostExecute(detailsVerb));
                Form details = null;
                for (int i = 0; i < 100 && details == null; i++, Thread.Sleep(100))
                {
                    // Taken once its thread runs its message loop: a form closed while Mono still shows it
                    // leaves the loop, and the engine's thread, running.
                    details = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ItemDetailsForm" && f.IsHandleCreated && (bool)f.Invoke(new Func<bool>(() => Application.MessageLoop)));
                }
                Console.WriteLine("  the engine opened: " + (details == null ? "nothing" : details.GetType().FullName + " \"" + details.Text + "\""));
                details?.Invoke(new MethodInvoker(details.Close));

                string fresh = Path.Combine(engine.Projects, "Reports", "draft.txt");
                File.WriteAllText(fresh, "Not yet uploaded.");
                Console.WriteLine("Overlays (the engine's sync server holds the sync-running event; Mono's named events are process-local):");
                using (EventWaitHandle.OpenExisting(SyncRunningEvent))
                {
                    foreach (var handler in new WDOverlayIconsExtension[] { new WDLockedOverlayIconsExtension(), new WDSyncedOverlayIconsExtension(), new WDAnnotationsOverlayIconsExtension(), new WDSyncingOverlayIconsExtension() })
                    {
                        foreach (string file in new[] { agreement, fresh })
                        {
                            Console.WriteLine("  {0} {1}: {2}", handler.GetType().Name, Path.GetFileName(file), handler.HostShouldDisplay(file, 0));
                        }
                        Console.WriteLine("  {0} icon: {1}", handler.GetType().Name, handler.HostGetIconFileAndIndex().IconFile);
                    }
                }

                // Two files outside the sync folder: Upload to workspace opens the engine's dialog,
                // where the user picks a workspace that is not synced (e.g. "Shared with Bob"); the
                // engine program's task (016) uploads the files the dialog queues.
                var manualUploads = new ManagedEngine.Tasks.ManageManualUploadsTask();
                manualUploads.Start();
                string outside = Path.Combine(engine.Folder, "outside");
                Directory.CreateDirectory(outside);
                string[] files = { Path.Combine(outside, "upload-1.txt"), Path.Combine(outside, "upload-2.txt") };
                foreach (string file in files) File.WriteAllText(file, "Uploaded from the menu: " + Path.GetFileName(file));
                var upload = new DalmeDexContextMenuExt();
                Console.WriteLine("Selection outside the sync folder: " + string.Join(", ", files.Select(Path.GetFileName)) + "; OnInitializeEx: " + upload.HostInitialize(files));
                upload.HostGetMenu(0);
                Console.WriteLine("Execute: Upload to workspace (pick the workspace in the dialog, then Upload; waiting up to 120 s)");
                Console.WriteLine("  handled: " + upload.HostExecute("UploadWorkspace_{BD4C0F6D-4418-4091-B3C9-040F2FDA3CA2}"));
                bool uploaded = false;
                for (int i = 0; i < 600 && !uploaded; i++, Thread.Sleep(200))
                {
                    using (var client = new System.Net.WebClient())
                    {
                        string state = client.DownloadString(engine.Url + "/_stub/state");
                        uploaded = files.All(f => state.Contains("\"" + Path.GetFileName(f) + "\""));
                    }
                }
                Console.WriteLine("  both files on the server (GET /_stub/state): " + uploaded);
                manualUploads.Stop();
                return details == null || !uploaded ? 1 : 0;
            }
        }
    }
}
