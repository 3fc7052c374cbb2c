using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using DalmeDex.Engine.ServerInterop;

namespace GarriRex
{
    /// <summary>
    /// Folders of the current user, process owners, Explorer restart and small parsing helpers
    /// shared by the engine (016), the Explorer plug-in (011), CompareLoadedDllsVersions (004) and
    /// this library. Off Windows the Win32 calls are replaced by what the OS offers
    /// (/proc, /etc/passwd); WMI is not used.
    /// </summary>
    public static class SysFolders
    {
        private const string DALMEDEX_FOLDER_NAME = "DalmeDex";
        private const string EXPLORER_PROCESS_NAME = "explorer";
        private const int EXPLORER_EXIT_TIMEOUT_MS = 10000;

        /// <summary>
        /// Folder for temporary copies of files before upload (FileSysUtils.CreateTempFileForUpload).
        /// </summary>
        public static readonly string DALMEDEX_TMP_FOLDER_NAME = Path.Combine(Path.GetTempPath(), DALMEDEX_FOLDER_NAME);

        /// <summary>
        /// The user's roaming application data folder, e.g. C:\Users\u\AppData\Roaming.
        /// </summary>
        public static string GetAppDataFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        /// <summary>
        /// Where the engine keeps its database and downloaded updates: AppData\DalmeDex.
        /// </summary>
        public static string DalmeDexDirectoryInAppData
        {
            get { return Path.Combine(GetAppDataFolder(), DALMEDEX_FOLDER_NAME); }
        }

        /// <summary>
        /// The user's profile folder, e.g. C:\Users\u; the sync folder is created under it.
        /// </summary>
        public static string GetUserProfileFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        }

        /// <summary>
        /// Checks a server address given by an install property or the registry. Returns it
        /// trimmed when it is an http(s) address, with or without the scheme (e.g.
        /// "docs.example.com", "https://docs.example.com", "http://127.0.0.1:8080"), and an empty
        /// string otherwise.
        /// </summary>
        public static string CheckUri(string uri)
        {
            if (string.IsNullOrEmpty(uri) || string.IsNullOrEmpty(uri.Trim()))
            {
                return string.Empty;
            }

            string candidate = uri.Trim();
            string withScheme = candidate.Contains(Uri.SchemeDelimiter) ? candidate : Uri.UriSchemeHttps + Uri.SchemeDelimiter + candidate;

            Uri parsed;
            if (!Uri.TryCreate(withScheme, UriKind.Absolute, out parsed)
                || (parsed.Scheme != Uri.UriSchemeHttp && parsed.Scheme != Uri.UriSchemeHttps)
                || string.IsNullOrEmpty(parsed.Host))
            {
                return string.Empty;
            }

            return candidate;
        }

        /// <summary>
        /// Parses the install properties the installer hands to the engine:
        /// "KEY=VALUE;KEY=VALUE". Keys and values are trimmed; an entry without '=' or with an
        /// empty key is skipped; a repeated key keeps its last value.
        /// </summary>
        public static Dictionary<string, string> ParsePropertiesDictionary(string properties)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(properties))
            {
                return result;
            }

            foreach (string entry in properties.Split(';'))
            {
                int equals = entry.IndexOf('=');
                if (equals <= 0)
                {
                    continue;
                }

                string key = entry.Substring(0, equals).Trim();
                if (key.Length == 0)
                {
                    continue;
                }

                result[key] = entry.Substring(equals + 1).Trim();
            }

            return result;
        }

        /// <summary>
        /// The account that owns a process: "DOMAIN\user" on Windows, the user name elsewhere.
        /// Empty when the process is gone or its owner can't be read.
        /// </summary>
        public static string GetProcessOwner(int processId)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    return GetWindowsProcessOwner(processId);
                }

                return GetUnixProcessOwner(processId);
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Failed to get the owner of process " + processId, ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Ends the Explorer processes of the given owner and starts Explorer again, so that shell
        /// extensions are reloaded. There is no Explorer off Windows: nothing to restart.
        /// </summary>
        public static void ExplorerRestart(string owner)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                Logger.Log.Info("No Explorer to restart on this platform.");
                return;
            }

            foreach (Process explorer in Process.GetProcessesByName(EXPLORER_PROCESS_NAME))
            {
                try
                {
                    if (!string.IsNullOrEmpty(owner) && !string.Equals(GetProcessOwner(explorer.Id), owner, StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }

                    Logger.Log.Info("Ending explorer process " + explorer.Id);
                    explorer.Kill();
                    explorer.WaitForExit(EXPLORER_EXIT_TIMEOUT_MS);
                }
                catch (Exception ex)
                {
                    Logger.Log.WarnException("Failed to end explorer process " + explorer.Id, ex);
                }
            }

            // Windows may start a new shell by itself once the old one ends.
            Thread.Sleep(1000);
            if (Process.GetProcessesByName(EXPLORER_PROCESS_NAME).Any(p => string.Equals(GetProcessOwner(p.Id), owner, StringComparison.InvariantCultureIgnoreCase)))
            {
                return;
            }

            Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), EXPLORER_PROCESS_NAME + ".exe"));
        }

        /// <summary>
        /// The serial number of the volume a root path (e.g. "C:\") lies on. Off Windows: the device
        /// number of the mount that holds the path. 0 when it can't be read; never throws.
        /// </summary>
        public static uint GetVolumeSerial(string root)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    uint serial, maxComponentLength, flags;
                    if (GetVolumeInformation(root, null, 0, out serial, out maxComponentLength, out flags, null, 0))
                    {
                        return serial;
                    }
                    return 0;
                }

                return GetUnixMountDevice(root);
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Failed to get the volume serial of " + root, ex);
                return 0;
            }
        }

        private static string GetWindowsProcessOwner(int processId)
        {
            using (Process process = Process.GetProcessById(processId))
            {
                IntPtr token;
                if (!OpenProcessToken(process.Handle, TOKEN_QUERY, out token))
                {
                    return string.Empty;
                }

                try
                {
                    using (WindowsIdentity identity = new WindowsIdentity(token))
                    {
                        return identity.Name;
                    }
                }
                finally
                {
                    CloseHandle(token);
                }
            }
        }

        // /proc/<pid>/status holds "Uid:\t<real>\t<effective>\t...", /etc/passwd maps it to a name.
        private static string GetUnixProcessOwner(int processId)
        {
            string statusPath = string.Format("/proc/{0}/status", processId);
            if (!File.Exists(statusPath))
            {
                return string.Empty;
            }

            string uidLine = File.ReadAllLines(statusPath).FirstOrDefault(l => l.StartsWith("Uid:"));
            if (uidLine == null)
            {
                return string.Empty;
            }

            string uid = uidLine.Substring(4).Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            if (string.IsNullOrEmpty(uid))
            {
                return string.Empty;
            }

            if (File.Exists("/etc/passwd"))
            {
                foreach (string line in File.ReadAllLines("/etc/passwd"))
                {
                    string[] fields = line.Split(':');
                    if (fields.Length > 2 && fields[2] == uid)
                    {
                        return fields[0];
                    }
                }
            }

            return uid;
        }

        // /proc/self/mountinfo: "id parent major:minor root mountpoint ...". The mount point that is
        // the longest prefix of the path holds it.
        private static uint GetUnixMountDevice(string path)
        {
            const string mountInfoPath = "/proc/self/mountinfo";
            if (string.IsNullOrEmpty(path) || !File.Exists(mountInfoPath))
            {
                return 0;
            }

            string bestMount = null;
            string bestDevice = null;
            foreach (string line in File.ReadAllLines(mountInfoPath))
            {
                string[] fields = line.Split(' ');
                if (fields.Length < 5)
                {
                    continue;
                }

                string mountPoint = fields[4];
                bool holdsPath = path == mountPoint
                    || path.StartsWith(mountPoint.EndsWith("/") ? mountPoint : mountPoint + "/", StringComparison.Ordinal);
                if (holdsPath && (bestMount == null || mountPoint.Length > bestMount.Length))
                {
                    bestMount = mountPoint;
                    bestDevice = fields[2];
                }
            }

            if (bestDevice == null)
            {
                return 0;
            }

            string[] numbers = bestDevice.Split(':');
            uint major, minor;
            if (numbers.Length != 2 || !uint.TryParse(numbers[0], out major) || !uint.TryParse(numbers[1], out minor))
            {
                return 0;
            }

            return (major << 20) | minor;
        }

        private const uint TOKEN_QUERY = 0x0008;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize,
            out uint volumeSerialNumber, out uint maximumComponentLength, out uint fileSystemFlags,
            StringBuilder fileSystemNameBuffer, int fileSystemNameSize);
    }
}
