using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using LeanManagedUtils;
using SQLiteDal;
using Xunit;

namespace ManagedEngine.Tests
{
    /// <summary>
    /// The engine program run as a process against stubs/Server: its start, the single-instance
    /// rule, -channel, /uninstall and the Outlook signature watcher.
    /// </summary>
    [Collection("server")]
    public class ProgramTests
    {
        private readonly Server m_Server;

        public ProgramTests(Server server)
        {
            m_Server = server;
        }

        [Fact]
        public void Start_CreatesTheDatabase_LogsTheInstall_AndKeepsTheTrayRunning()
        {
            using (var run = new EngineRun())
            {
                int installs = m_Server.Actions("logDevice").Count(a => (string)a["deviceAction"] == "INSTALL");

                var engine = run.StartAndWait("/installprops=PRIMARYSERVER=" + m_Server.Url);

                Assert.False(engine.HasExited);
                using (var dal = new DAL(run.Database))
                {
                    Assert.Equal(m_Server.Url, dal.Settings.GetStringSysParam("PrimaryServer"));
                    Assert.NotEmpty(dal.UniqueIds.GetAllMacAddresses());
                }
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                var install = m_Server.Actions("logDevice").Where(a => (string)a["deviceAction"] == "INSTALL").ToArray();
                Assert.Equal(installs + 1, install.Length);
                Assert.Equal("DesktopKeyManager", (string)install.Last()["deviceType"]);
                Assert.Equal("5.1.0.0", (string)install.Last()["version"]);
            }
        }

        [Fact]
        public void Upgrade_LogsTheUpgradeWithTheEngineVersion()
        {
            using (var run = new EngineRun())
            {
                run.StartAndWait("/installprops=PRIMARYSERVER=" + m_Server.Url).Kill();
                int upgrades = m_Server.Actions("logDevice").Count(a => (string)a["deviceAction"] == "UPGRADE");

                var engine = run.StartAndWait("/upgrade");

                Assert.False(engine.HasExited);
                Assert.Equal(upgrades + 1, m_Server.Actions("logDevice").Count(a => (string)a["deviceAction"] == "UPGRADE" && (string)a["version"] == "5.1.0.0"));
            }
        }

        [Fact]
        public void SecondStart_IsRefused()
        {
            using (var run = new EngineRun())
            {
                var first = run.StartAndWait();

                var second = run.Start();

                Assert.True(second.WaitForExit(30000));
                Assert.Equal(1, run.LogCount("Aborting engine since there's an instance already running"));
                Assert.False(first.HasExited);
            }
        }

        [Fact]
        public void Channel_EndsTheOtherEngine_AndStartsInItsPlace()
        {
            using (var run = new EngineRun())
            {
                var first = run.StartAndWait();

                var second = run.StartAndWait("-channel=" + first.Id);

                Assert.True(first.HasExited);
                Assert.False(second.HasExited);
                Assert.Equal(2, run.LogCount(EngineRun.Initialized));
            }
        }

        [Fact]
        public void Uninstall_DeletesTheUsersFilesDatabaseAndRegistryKeys()
        {
            using (var run = new EngineRun())
            {
                var engine = run.StartAndWait("/installprops=PRIMARYSERVER=" + m_Server.Url);
                engine.Kill();
                engine.WaitForExit();
                string set = Path.Combine(run.AppData, "DalmeDex", "Set");
                Directory.CreateDirectory(set);
                Assert.True(File.Exists(run.Database));
                Assert.True(Directory.Exists(run.DalmeDexKey));

                var uninstall = run.Start("/uninstall");

                Assert.True(uninstall.WaitForExit(30000));
                Assert.False(File.Exists(run.Database));
                Assert.False(Directory.Exists(set));
                Assert.False(Directory.Exists(run.DalmeDexKey));
            }
        }

        [Fact]
        public void OutlookSignatures_AreMarked_ThoseThereAtStartAndThoseAddedLater()
        {
            const string Marker = "&#x200b;&#x200b;&#x200b;&#x200b;&#x200b;";
            using (var run = new EngineRun())
            {
                string signatures = Path.Combine(run.AppData, "Microsoft", "Signatures");
                Directory.CreateDirectory(signatures);
                string before = Path.Combine(signatures, "Work.htm"), after = Path.Combine(signatures, "Home.htm");
                File.WriteAllText(before, "<html><body><table><tr><td>Alice</td></tr></table></body></html>");

                run.StartAndWait();
                File.WriteAllText(after, "<html><body>Alice</body></html>");

                Assert.Equal("<html><body><P class=MsoNormal>" + Marker + "</P><table><tr><td>Alice</td></tr></table></body></html>", File.ReadAllText(before));
                Assert.True(EngineRun.WaitFor(() => File.ReadAllText(after).Contains(Marker), 20));
                Assert.Equal("<html><body><P class=MsoNormal>" + Marker + "</P>Alice</body></html>", File.ReadAllText(after));
            }
        }

        [Fact]
        public void PDFConnectorLaunch_EndsTheRunningConnector_AndStartsItAgain()
        {
            string exe = Path.Combine(InstallInfo.InstallLocation(), "MelreVan.exe");
            Process running = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
            // Running as MelreVan once its command line shows it.
            Assert.True(EngineRun.WaitFor(() => Program.GetProcessesByName("MelreVan").Any(p => p.Id == running.Id), 10));
            MethodInfo launch = typeof(Logic.ServiceModel).Assembly.GetType("ManagedEngine.Logic.WaitForLaunchPDFConnector").GetMethod("LaunchPDFConnector", BindingFlags.Static | BindingFlags.NonPublic);

            Assert.True((bool)launch.Invoke(null, new object[] { false }));

            Assert.True(running.WaitForExit(10000));
            Process started = null;
            Assert.True(EngineRun.WaitFor(() => (started = Program.GetProcessesByName("MelreVan").FirstOrDefault()) != null, 20));
            started.Kill();
        }
    }
}
