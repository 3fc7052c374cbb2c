namespace LeanManagedUtils
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Integrity levels of processes. Without integrity levels (XP, or off Windows) every process
    /// stands at medium integrity.
    /// </summary>
    public static class ProcessUtils
    {
        public const int SECURITY_MANDATORY_UNTRUSTED_RID = 0x0000;
        public const int SECURITY_MANDATORY_LOW_RID = 0x1000;
        public const int SECURITY_MANDATORY_MEDIUM_RID = 0x2000;
        public const int SECURITY_MANDATORY_HIGH_RID = 0x3000;
        public const int SECURITY_MANDATORY_SYSTEM_RID = 0x4000;

        private const int TOKEN_ASSIGN_PRIMARY = 0x0001;
        private const int TOKEN_DUPLICATE = 0x0002;
        private const int TOKEN_QUERY = 0x0008;
        private const int TOKEN_ADJUST_DEFAULT = 0x0080;
        private const int TokenIntegrityLevel = 25;
        private const int SecurityImpersonation = 2;
        private const int TokenPrimary = 1;
        private const int SE_GROUP_INTEGRITY = 0x20;
        private const int PROCESS_QUERY_LIMITED_INFORMATION = 0x1000;

        [StructLayout(LayoutKind.Sequential)]
        private struct SID_AND_ATTRIBUTES
        {
            public IntPtr Sid;
            public int Attributes;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct TOKEN_MANDATORY_LABEL
        {
            public SID_AND_ATTRIBUTES Label;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct STARTUPINFO
        {
            public int cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public int dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
            public short wShowWindow, cbReserved2;
            public IntPtr lpReserved2, hStdInput, hStdOutput, hStdError;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PROCESS_INFORMATION
        {
            public IntPtr hProcess, hThread;
            public int dwProcessId, dwThreadId;
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, out SafeTokenHandle TokenHandle);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(SafeTokenHandle TokenHandle, int TokenInformationClass, IntPtr TokenInformation, int TokenInformationLength, out int ReturnLength);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool SetTokenInformation(SafeTokenHandle TokenHandle, int TokenInformationClass, ref TOKEN_MANDATORY_LABEL TokenInformation, int TokenInformationLength);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DuplicateTokenEx(SafeTokenHandle hExistingToken, int dwDesiredAccess, IntPtr lpTokenAttributes, int ImpersonationLevel, int TokenType, out SafeTokenHandle phNewToken);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool ConvertStringSidToSid(string StringSid, out IntPtr Sid);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int GetLengthSid(IntPtr pSid);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern IntPtr GetSidSubAuthority(IntPtr pSid, uint nSubAuthority);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern IntPtr GetSidSubAuthorityCount(IntPtr pSid);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CreateProcessAsUser(SafeTokenHandle hToken, string lpApplicationName, string lpCommandLine, IntPtr lpProcessAttributes, IntPtr lpThreadAttributes, bool bInheritHandles, int dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory, ref STARTUPINFO lpStartupInfo, out PROCESS_INFORMATION lpProcessInformation);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(int dwDesiredAccess, bool bInheritHandle, int dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool IsWow64Process(IntPtr hProcess, out bool Wow64Process);

        private static bool HasIntegrityLevels
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
            }
        }

        public static bool IsProcessIfRunningWithLowIntegrity()
        {
            return GetProcessIntegrityLevel() < SECURITY_MANDATORY_MEDIUM_RID;
        }

        /// <summary>
        /// The integrity RID of the named process (the one in this session when there are several)
        /// or, for null, of this process. Throws Win32Exception when the token can't be read.
        /// </summary>
        public static int GetProcessIntegrityLevel(string processName = null)
        {
            if (!HasIntegrityLevels)
            {
                return SECURITY_MANDATORY_MEDIUM_RID;
            }

            Process current = Process.GetCurrentProcess();
            if (processName == null)
            {
                return GetProcessIntegrityLevel(current.Id);
            }

            Process[] processes = Process.GetProcessesByName(processName);
            Process process = processes.FirstOrDefault(p => p.SessionId == current.SessionId) ?? processes.First();
            return GetProcessIntegrityLevel(process.Id);
        }

        /// <summary>
        /// Starts the command line with the integrity RID given (0 means low). Off Windows, or
        /// without integrity levels, the command is started as an ordinary process.
        /// </summary>
        public static void CreateLowIntegrityProcess(string commandLine, int integrityLevel = 0)
        {
            if (!HasIntegrityLevels)
            {
                string fileName, arguments;
                SplitCommandLine(commandLine, out fileName, out arguments);
                Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false });
                return;
            }

            if (integrityLevel == 0)
            {
                integrityLevel = SECURITY_MANDATORY_LOW_RID;
            }

            SafeTokenHandle token, newToken;
            if (!OpenProcessToken(Process.GetCurrentProcess().Handle, TOKEN_DUPLICATE | TOKEN_ADJUST_DEFAULT | TOKEN_QUERY | TOKEN_ASSIGN_PRIMARY, out token))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            using (token)
            {
                if (!DuplicateTokenEx(token, 0, IntPtr.Zero, SecurityImpersonation, TokenPrimary, out newToken))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            using (newToken)
            {
                IntPtr sid;
                if (!ConvertStringSidToSid("S-1-16-" + integrityLevel, out sid))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                try
                {
                    TOKEN_MANDATORY_LABEL label = new TOKEN_MANDATORY_LABEL();
                    label.Label.Sid = sid;
                    label.Label.Attributes = SE_GROUP_INTEGRITY;
                    if (!SetTokenInformation(newToken, TokenIntegrityLevel, ref label, Marshal.SizeOf(label) + GetLengthSid(sid)))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }

                    STARTUPINFO startupInfo = new STARTUPINFO();
                    startupInfo.cb = Marshal.SizeOf(startupInfo);
                    PROCESS_INFORMATION processInfo;
                    if (!CreateProcessAsUser(newToken, null, commandLine, IntPtr.Zero, IntPtr.Zero, false, 0, IntPtr.Zero, null, ref startupInfo, out processInfo))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                    SafeTokenHandle.CloseHandle(processInfo.hThread);
                    SafeTokenHandle.CloseHandle(processInfo.hProcess);
                }
                finally
                {
                    UACUtils.LocalFree(sid);
                }
            }
        }

        /// <summary>
        /// Name, description, command line, bitness, integrity level and modules of every running
        /// process; what can't be read is left empty (modules: GetModulesException).
        /// </summary>
        public static HashSet<ProcessEntry> CollectProcessInfo()
        {
            HashSet<ProcessEntry> entries = new HashSet<ProcessEntry>();
            foreach (Process process in Process.GetProcesses())
            {
                ProcessEntry entry;
                try
                {
                    entry = new ProcessEntry { Id = process.Id, Name = process.ProcessName };
                }
                catch (InvalidOperationException)
                {
                    continue; // the process has exited since GetProcesses()
                }
                try
                {
                    entry.Modules = new HashSet<ProcessModuleEntry>(process.Modules.Cast<ProcessModule>()
                        .Select(m => new ProcessModuleEntry { ModuleName = m.ModuleName, FileName = m.FileName }));
                    entry.Description = process.MainModule.FileVersionInfo.FileDescription;
                }
                catch (Exception ex)
                {
                    entry.Modules = null;
                    entry.GetModulesException = ex;
                }
                entry.CommandLine = GetCommandLine(process.Id);
                entry.ImageType = GetImageType(process.Id);
                try
                {
                    entry.IntegrityLevel = ToIntegrityLevel(HasIntegrityLevels ? GetProcessIntegrityLevel(process.Id) : SECURITY_MANDATORY_MEDIUM_RID);
                }
                catch (Win32Exception)
                {
                    entry.IntegrityLevel = (ProcessIntegrityLevel)(-1);
                }
                entries.Add(entry);
            }
            return entries;
        }

        private static ProcessIntegrityLevel ToIntegrityLevel(int rid)
        {
            if (rid < SECURITY_MANDATORY_LOW_RID) return ProcessIntegrityLevel.Untrusted;
            if (rid < SECURITY_MANDATORY_MEDIUM_RID) return ProcessIntegrityLevel.Low;
            if (rid < SECURITY_MANDATORY_HIGH_RID) return ProcessIntegrityLevel.Medium;
            if (rid < SECURITY_MANDATORY_SYSTEM_RID) return ProcessIntegrityLevel.High;
            return ProcessIntegrityLevel.System;
        }

        private static int GetProcessIntegrityLevel(int processId)
        {
            IntPtr processHandle = OpenProcess(PROCESS_QUERY_LIMITED_INFORMATION, false, processId);
            if (processHandle == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            try
            {
                SafeTokenHandle token;
                if (!OpenProcessToken(processHandle, TOKEN_QUERY, out token))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                using (token)
                {
                    int length;
                    GetTokenInformation(token, TokenIntegrityLevel, IntPtr.Zero, 0, out length);
                    IntPtr buffer = Marshal.AllocHGlobal(length);
                    try
                    {
                        if (!GetTokenInformation(token, TokenIntegrityLevel, buffer, length, out length))
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }
                        TOKEN_MANDATORY_LABEL label = (TOKEN_MANDATORY_LABEL)Marshal.PtrToStructure(buffer, typeof(TOKEN_MANDATORY_LABEL));
                        int count = Marshal.ReadByte(GetSidSubAuthorityCount(label.Label.Sid));
                        return Marshal.ReadInt32(GetSidSubAuthority(label.Label.Sid, (uint)(count - 1)));
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(buffer);
                    }
                }
            }
            finally
            {
                SafeTokenHandle.CloseHandle(processHandle);
            }
        }

        /// <summary>
        /// Off Windows from /proc; on Windows left empty (the collector's helper may fill it).
        /// </summary>
        private static string GetCommandLine(int processId)
        {
            try
            {
                string path = "/proc/" + processId + "/cmdline";
                if (Environment.OSVersion.Platform != PlatformID.Win32NT && File.Exists(path))
                {
                    return File.ReadAllText(path).Replace('\0', ' ').Trim();
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return null;
        }

        private static ProcessImageType GetImageType(int processId)
        {
            if (!Environment.Is64BitOperatingSystem)
            {
                return ProcessImageType.Bit32;
            }
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return ProcessImageType.Bit64;
            }
            IntPtr processHandle = OpenProcess(PROCESS_QUERY_LIMITED_INFORMATION, false, processId);
            try
            {
                bool wow64;
                return processHandle != IntPtr.Zero && IsWow64Process(processHandle, out wow64) && wow64
                    ? ProcessImageType.Bit32 : ProcessImageType.Bit64;
            }
            finally
            {
                if (processHandle != IntPtr.Zero)
                {
                    SafeTokenHandle.CloseHandle(processHandle);
                }
            }
        }

        /// <summary>
        /// Splits "\"C:\path\app.exe\" args" or "app.exe args" into the program and its arguments.
        /// </summary>
        private static void SplitCommandLine(string commandLine, out string fileName, out string arguments)
        {
            commandLine = commandLine.Trim();
            int end = commandLine.StartsWith("\"") ? commandLine.IndexOf('"', 1) : commandLine.IndexOf(' ');
            if (end < 0)
            {
                fileName = commandLine.Trim('"');
                arguments = string.Empty;
                return;
            }
            fileName = commandLine.Substring(0, end + (commandLine.StartsWith("\"") ? 1 : 0)).Trim('"');
            arguments = commandLine.Substring(end + 1).Trim();
        }
    }
}
