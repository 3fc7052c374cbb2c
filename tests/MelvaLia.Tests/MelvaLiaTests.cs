using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace MelvaLia.Tests
{
    // Runs MelvaLia.exe as the Generate-logs dialog does, with %APPDATA% (XDG_CONFIG_HOME under
    // Mono) pointed at a temporary folder holding planted logs.
    public class MelvaLiaTests : IDisposable
    {
        private readonly string m_dir;
        private readonly string m_appData;
        private readonly string m_exe = Path.Combine(Path.GetDirectoryName(typeof(MelvaLiaTests).Assembly.Location), "MelvaLia.exe");

        public MelvaLiaTests()
        {
            m_dir = Path.Combine(Path.GetTempPath(), "MelvaLiaTest_" + Guid.NewGuid().ToString("N"));
            m_appData = Path.Combine(m_dir, "appdata");
            string wd = Path.Combine(m_appData, "DalmeDex");
            Directory.CreateDirectory(wd);
            File.WriteAllText(Path.Combine(wd, "DalmeDexPlugin.log"), "plugin log");
            File.WriteAllText(Path.Combine(wd, "DalmeDexUploader1.log"), "uploader log");
            File.WriteAllText(Path.Combine(m_appData, "DalmeDexSetup1.log"), "setup log");
            Directory.CreateDirectory(Path.Combine(wd, "Logs"));
            File.WriteAllText(Path.Combine(wd, "Logs", "Archived1.log"), "archived log");
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private int Run(string args, string pathPrefix = null)
        {
            var psi = new ProcessStartInfo("mono", "\"" + m_exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = m_appData;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (pathPrefix != null)
                psi.EnvironmentVariables["PATH"] = pathPrefix + Path.PathSeparator + psi.EnvironmentVariables["PATH"];
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000));
                if (p.ExitCode != 0)
                    Console.WriteLine(output);
                return p.ExitCode;
            }
        }

        private static string[] EntryNames(string zip)
        {
            using (ZipArchive archive = ZipFile.OpenRead(zip))
                return archive.Entries.Select(e => e.Name).ToArray();
        }

        [Theory]
        [InlineData("", new[] { "DalmeDexPlugin.log", "DalmeDexUploader1.log", "DalmeDexSetup1.log", "Archived1.log" }, new string[0])]
        [InlineData("/LOGS_COUNT=0 ", new[] { "DalmeDexPlugin.log" }, new[] { "Archived1.log" })]
        [InlineData("/uploader_only ", new[] { "DalmeDexUploader1.log" }, new[] { "DalmeDexPlugin.log", "DalmeDexSetup1.log" })]
        [InlineData("/Installer_Only ", new[] { "DalmeDexSetup1.log" }, new[] { "DalmeDexPlugin.log", "DalmeDexUploader1.log" })]
        public void OnlyZip_WritesZipWithLogsAndRegistry(string switches, string[] present, string[] absent)
        {
            string marker = Guid.NewGuid().ToString("N");
            string keyPath = @"Software\DalmeDex\MelvaLiaTest_" + marker;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
                key.SetValue("Marker", marker);
            try
            {
                string zip = Path.Combine(m_dir, "support logs.zip");
                Assert.Equal(0, Run("/q " + switches + "/ONLY_ZIP \"" + zip + "\""));

                string[] names = EntryNames(zip);
                foreach (string name in present) Assert.Contains(name, names);
                foreach (string name in absent) Assert.DoesNotContain(name, names);
                Assert.Contains("WDSystemInfo.txt", names);
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                using (var reader = new StreamReader(archive.GetEntry("WDReg.txt").Open()))
                    Assert.Contains("\"Marker\"=\"" + marker + "\"", reader.ReadToEnd());
                // No mail program is involved, and the temporary reports are cleaned up.
                Assert.False(File.Exists(Path.Combine(m_appData, "DalmeDex", "WDReg.txt")));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
            }
        }

        // The mail program is picked through PATH (xdg-email off Windows): a stand-in records
        // each hand-off and exits with the given code; a failed hand-off is retried.
        [Theory]
        [InlineData(0, 0, 1)]
        [InlineData(1, 1, 3)]
        public void Quiet_HandsZipToMailProgram(int mailExitCode, int expectedExitCode, int expectedCalls)
        {
            string bin = Path.Combine(m_dir, "bin");
            Directory.CreateDirectory(bin);
            string calls = Path.Combine(m_dir, "calls.txt");
            string script = Path.Combine(bin, "xdg-email");
            File.WriteAllText(script, "#!/bin/sh\nprintf '%s\\n' \"$@\" >> '" + calls + "'\nexit " + mailExitCode + "\n");
            Process.Start("chmod", "+x '" + script + "'").WaitForExit();

            Assert.Equal(expectedExitCode, Run("/q", bin));

            string[] lines = File.ReadAllLines(calls);
            Assert.Equal(expectedCalls, lines.Count(l => l == "--attach"));
            string zip = lines[Array.IndexOf(lines, "--attach") + 1];
            Assert.Equal(Path.Combine(m_appData, "DalmeDex"), Path.GetDirectoryName(zip));
            Assert.Contains("DalmeDexPlugin.log", EntryNames(zip));
        }

        // The dialog creates LOGS_COLLECTED_EVENT and waits on it: the tool sets it once the zip
        // is written. (Named events do not cross processes under Mono, so the tool runs in-process.)
        [Fact]
        public void ZipReady_SignalsLogsCollectedEvent()
        {
            string zip = Path.Combine(m_dir, "out.zip");
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            using (var evt = new EventWaitHandle(false, EventResetMode.AutoReset, Consts.LOGS_COLLECTED_EVENT))
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_appData);
                try
                {
                    object rc = typeof(Utils).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "/q", "/ONLY_ZIP", zip } });
                    Assert.Equal(0, rc);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                }
                Assert.True(evt.WaitOne(0));
                Assert.True(File.Exists(zip));
            }
        }
    }
}
