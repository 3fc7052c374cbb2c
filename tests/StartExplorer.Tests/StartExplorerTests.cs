using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace StartExplorer.Tests
{
    public class StartExplorerTests
    {
        // Runs StartExplorer.exe with a stand-in Explorer.exe (a script writing a marker file),
        // found through %windir%, or through the search path when windir is unset.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StartsExplorerFromWindir(bool setWindir)
        {
            string dir = Path.Combine(Path.GetTempPath(), "StartExplorerTest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string marker = Path.Combine(dir, "marker");
                string explorer = Path.Combine(dir, "Explorer.exe");
                File.WriteAllText(explorer, "#!/bin/sh\necho started > '" + marker + "'\n");
                Process.Start("chmod", "+x '" + explorer + "'").WaitForExit();

                string exe = Path.Combine(Path.GetDirectoryName(typeof(StartExplorerTests).Assembly.Location), "StartExplorer.exe");
                var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
                if (setWindir)
                    psi.EnvironmentVariables["windir"] = dir;
                else
                {
                    psi.EnvironmentVariables.Remove("windir");
                    psi.EnvironmentVariables["PATH"] = dir + Path.PathSeparator + psi.EnvironmentVariables["PATH"];
                }
                using (var p = Process.Start(psi))
                {
                    Assert.True(p.WaitForExit(60000));
                    Assert.Equal(0, p.ExitCode);
                }
                for (int i = 0; i < 100 && !File.Exists(marker); i++) Thread.Sleep(100);
                Assert.True(File.Exists(marker));
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
