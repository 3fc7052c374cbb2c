using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace ManagedEngine.Tests
{
    /// <summary>
    /// The engine program as the README starts it (mono SollaNo.exe under the runner's X display),
    /// in a home folder of its own: HOME (and with it Mono's registry, application data and logs)
    /// and TMPDIR point into a temp folder, so nothing it writes reaches the machine's user.
    /// Dispose kills every engine started and deletes the folder.
    /// </summary>
    public sealed class EngineRun : IDisposable
    {
        private readonly List<Process> m_Processes = new List<Process>();
        public readonly string Home = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
        public static readonly string Exe = Path.Combine(Server.Repo, "016_ManagedEngine", "bin", "Debug", "net48", "SollaNo.exe");

        /// <summary>The engine's TMPDIR: its own, or the runner's for a test that sends to the engine's mailslot.</summary>
        public string TempFolder;

        public EngineRun()
        {
            TempFolder = Path.Combine(Home, "tmp");
            Directory.CreateDirectory(TempFolder);
        }

        public string AppData { get { return Path.Combine(Home, ".config"); } }
        public string Database { get { return Path.Combine(AppData, "DalmeDex", "usersdata.db"); } }
        public string Log { get { return Path.Combine(AppData, "DalmeDex", "SollaNo.log"); } }
        public string DalmeDexKey { get { return Path.Combine(Home, ".mono", "registry", "CurrentUser", "software", "dalmedex"); } }

        public Process Start(params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Exe + "\" /NoExplorerRestarts " + string.Join(" ", args))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            info.EnvironmentVariables["HOME"] = Home;
            info.EnvironmentVariables["TMPDIR"] = TempFolder;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            info.EnvironmentVariables.Remove("XDG_DATA_HOME");
            info.EnvironmentVariables.Remove("NLOG_CUSTOMIZATION_DIR");
            Process process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            m_Processes.Add(process);
            return process;
        }

        /// <summary>Starts the engine and waits until its start-up sequence has run.</summary>
        public Process StartAndWait(params string[] args)
        {
            int before = LogCount(Initialized);
            Process process = Start(args);
            WaitFor(() => LogCount(Initialized) > before || process.HasExited, 60);
            return process;
        }

        public const string Initialized = "Engine Initialized successfully!";

        /// <summary>How often the text stands in the engine's log and in the logs it archived on a later start.</summary>
        public int LogCount(string text)
        {
            string archives = Path.Combine(AppData, "DalmeDex", "Logs");
            int count = 0;
            foreach (string log in Directory.Exists(archives) ? Directory.GetFiles(archives, "SollaNo.*.log").Concat(new[] { Log }) : new[] { Log })
            {
                if (!File.Exists(log)) continue;
                using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var reader = new StreamReader(stream))
                {
                    int at = -1;
                    string all = reader.ReadToEnd();
                    while ((at = all.IndexOf(text, at + 1, StringComparison.Ordinal)) >= 0) count++;
                }
            }
            return count;
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end) return false;
                Thread.Sleep(250);
            }
            return true;
        }

        public void Dispose()
        {
            foreach (Process process in m_Processes)
            {
                try { if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); } }
                catch (InvalidOperationException) { }
                process.Dispose();
            }
            try { Directory.Delete(Home, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
