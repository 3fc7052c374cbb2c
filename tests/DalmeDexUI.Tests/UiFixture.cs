using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using GarriRex;
using Microsoft.Win32;
using SQLiteDal;
using Xunit;

namespace DalmeDexUI.Tests
{
    /// <summary>
    /// One engine set-up for the run: a database in a temp folder (the install folder is this
    /// build output, which holds 020's MelvaLia.exe), stubs/Server on a free 127.0.0.1 port as
    /// the email server, and what the product writes removed afterwards.
    /// </summary>
    public sealed class UiFixture : IDisposable
    {
        public const string Alice = "alice@example.com", AlicePassword = "Passw0rd!";

        private readonly Process m_Server;
        private readonly bool m_HadDalmeDexKey;
        public string Folder { get; }
        public string Url { get; }

        public UiFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "dalmedexui-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // A home of the run's own: Mono keeps the registry under it, the engine its data.
            string home = Path.Combine(Folder, "home");
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", Path.Combine(Folder, "logs"));
            string repo = FindRepo(AppDomain.CurrentDomain.BaseDirectory) ?? FindRepo(Environment.CurrentDirectory);
            using (RegistryKey software = Registry.CurrentUser.OpenSubKey("Software", true))
            {
                m_HadDalmeDexKey = software.OpenSubKey("DalmeDex") != null;
            }

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;
            string server = Path.Combine(repo, "stubs", "Server");
            m_Server = Process.Start(new ProcessStartInfo("mono",
                string.Format("\"{0}\" --port {1} --seed \"{2}\"", Path.Combine(server, "bin", "Debug", "net48", "Server.exe"), port, Path.Combine(server, "seed.json")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            m_Server.OutputDataReceived += (s, e) => { };
            m_Server.ErrorDataReceived += (s, e) => { };
            m_Server.BeginOutputReadLine();
            m_Server.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try
                {
                    using (var client = new WebClient()) client.DownloadString(Url + "/api/2.0/systemProperties");
                    break;
                }
                catch (WebException) when (i < 100)
                {
                    Thread.Sleep(200);
                }
            }

            // The engine's database, first-run initialised with the stub as its server.
            Sessions.DB_FILENAME = Path.Combine(Folder, "usersdata.db");
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                dal.RunInitScripts(Url, "");
                dal.Settings.SetSysParam("EmailServer", Url);
            }
            Sessions.Instance.EmailServer = Url;
        }

        private static string FindRepo(string dir)
        {
            for (; dir != null; dir = Path.GetDirectoryName(dir))
            {
                if (File.Exists(Path.Combine(dir, "stubs", "Server", "Server.csproj"))) return dir;
            }
            return null;
        }

        /// <summary>
        /// Alice signed in with her password and made the sync user (sync folder in the temp
        /// folder), as the engine does after the first sign-in.
        /// </summary>
        public void EnsureSyncUser()
        {
            if (SyncUtils.Instance.GetActiveSyncUserEmail() != null)
            {
                return;
            }
            if (!Sessions.Instance.ContainsKey(Url, Alice))
            {
                WELSAVO.SrvCalls.Logic.ApiSession session;
                using (var dal = Dal())
                {
                    Assert.Equal(WELSAVO.Interfaces.LoginResult.Success, Sessions.Instance.StartSessionWithPassword(Alice, Url, AlicePassword, dal, out session));
                }
            }
            Assert.True(SyncUtils.Instance.SetActiveSyncUserEx(Alice, Url, Path.Combine(Folder, "sync")));
        }

        /// <summary>Closes the product message boxes still open (the "sending" notice).</summary>
        public static void CloseMessageBoxes()
        {
            foreach (var box in Application.OpenForms.OfType<WDMessageBoxForm>().ToList())
            {
                box.Invoke(new MethodInvoker(box.Close));
            }
        }

        public DAL Dal()
        {
            return new DAL(Sessions.Instance.DatabasePath);
        }

        /// <summary>Runs the message loop of this thread until the condition holds (or fails the test).</summary>
        public static void PumpUntil(Func<bool> condition, int timeoutMs = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Waits until the condition holds (or fails the test) without running this thread's
        /// message loop: while another thread creates its window, Mono's X11 driver crashes if
        /// this thread filters its events at the same time.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, int timeoutMs = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out waiting");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Answers the next product message box that opens on any thread with the given result
        /// (as a click on its button); returns a function giving the box's text once answered.
        /// </summary>
        public static Func<string> AnswerNextMessageBox(DialogResult answer)
        {
            string text = null;
            var thread = new Thread(() =>
            {
                var watch = Stopwatch.StartNew();
                while (text == null && watch.ElapsedMilliseconds < 20000)
                {
                    var box = Application.OpenForms.OfType<WDMessageBoxForm>().FirstOrDefault(f => f.IsHandleCreated && f.Visible);
                    if (box != null)
                    {
                        box.Invoke(new MethodInvoker(() =>
                        {
                            text = box.Controls["messageText"].Text;
                            box.DialogResult = answer;
                            box.Close();
                        }));
                    }
                    Thread.Sleep(50);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return () => text;
        }

        public void Dispose()
        {
            try { m_Server.Kill(); } catch (InvalidOperationException) { }
            m_Server.Dispose();
            using (RegistryKey software = Registry.CurrentUser.OpenSubKey("Software", true))
            {
                if (m_HadDalmeDexKey)
                {
                    software.DeleteSubKeyTree(@"DalmeDex\OfficePlugin", false);
                    software.DeleteSubKeyTree(@"DalmeDex\OutlookPlugIn", false);
                    software.DeleteSubKeyTree(@"DalmeDex\Sync Roots", false);
                }
                else
                {
                    software.DeleteSubKeyTree("DalmeDex", false);
                }
            }
            // The log level the dialog saved into the install folder.
            File.Delete(Path.Combine(LeanManagedUtils.InstallInfo.InstallLocation(), LeanManagedUtils.Logging.BasicConfiguration.ConfigFileName));
            NLog.LogManager.Shutdown();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("ui")]
    public class UiCollection : ICollectionFixture<UiFixture> { }
}
