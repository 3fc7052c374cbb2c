namespace LeanManagedUtils
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;

    public static class RegUtils
    {
        [Flags]
        public enum RegOption
        {
            None = 0x0,
            Volatile = 0x1,
            CreateLink = 0x2,
            BackupRestore = 0x4,
            OpenLink = 0x8
        }

        [Flags]
        public enum RegSAM
        {
            KEY_QUERY_VALUE = 0x0001,
            KEY_SET_VALUE = 0x0002,
            KEY_CREATE_SUB_KEY = 0x0004,
            KEY_ENUMERATE_SUB_KEYS = 0x0008,
            KEY_NOTIFY = 0x0010,
            WOW64_64Key = 0x0100,
            WOW64_32Key = 0x0200,
            KEY_READ = 0x20019,
            KEY_WRITE = 0x20006
        }

        private const int ERROR_SUCCESS = 0;
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int REG_NOTIFY_CHANGE_NAME = 0x1;
        private const int REG_NOTIFY_CHANGE_LAST_SET = 0x4;
        private const int KEY_CHANGE_POLL_MS = 500;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegOpenKeyExW")]
        private static extern int NativeRegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, out IntPtr hkResult);

        [DllImport("advapi32.dll")]
        private static extern int RegNotifyChangeKeyValue(SafeRegistryHandle hKey, bool watchSubtree, int dwNotifyFilter, IntPtr hEvent, bool fAsynchronous);

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// The per-user value wins; the machine-wide one is read only when HKCU has none.
        /// </summary>
        public static object GetUserSpecificRegValue(string subKey, string valueName, object defaultValue)
        {
            object value = GetValue(Registry.CurrentUser, subKey, valueName);
            if (value == null)
            {
                value = GetValue(Registry.LocalMachine, subKey, valueName);
            }
            return value ?? defaultValue;
        }

        /// <summary>
        /// Reads HKLM in the 64-bit view first, then in the 32-bit one; null when neither holds it.
        /// </summary>
        public static object GetHKLM6432Value(string subKey, string value)
        {
            object result = null;
            foreach (RegistryView view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                {
                    result = GetValue(baseKey, subKey, value);
                }
                if (result != null)
                {
                    break;
                }
            }
            return result;
        }

        public static bool RegKeyExist(string subKey, RegistryHive hive, bool both6432Views)
        {
            RegistryView[] views = both6432Views
                ? new[] { RegistryView.Registry64, RegistryView.Registry32 }
                : new[] { RegistryView.Default };
            foreach (RegistryView view in views)
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
                using (RegistryKey key = baseKey.OpenSubKey(subKey))
                {
                    if (key != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads an HKLM value as a string in the 64-bit view (wow6432Node true) or the 32-bit
        /// view (false); null when the key or the value is absent.
        /// </summary>
        public static string GetRegKeyInHKLM(string subKey, bool wow6432Node, string valueName)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, wow6432Node ? RegistryView.Registry64 : RegistryView.Registry32))
            {
                object value = GetValue(baseKey, subKey, valueName);
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// The installer writes SystemInstall-style flags under Software\DalmeDex; VDIInstall = 1
        /// marks an install on a virtual desktop.
        /// </summary>
        public static bool IsInstalledInVDI()
        {
            return Convert.ToInt32(GetUserSpecificRegValue(@"Software\DalmeDex", "VDIInstall", 0)) == 1;
        }

        /// <summary>
        /// Blocks until a value or a subkey of the key changes. On Windows it returns at once when
        /// the key does not exist; off Windows the key is polled, a missing one until it appears.
        /// </summary>
        public static void WaitForKeyChange(RegistryHive hive, string subKey)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (RegistryKey key = baseKey.OpenSubKey(subKey))
            {
                if (IsWindows)
                {
                    if (key == null)
                    {
                        return;
                    }
                    RegNotifyChangeKeyValue(key.Handle, true, REG_NOTIFY_CHANGE_NAME | REG_NOTIFY_CHANGE_LAST_SET, IntPtr.Zero, false);
                    return;
                }
            }

            string snapshot = KeySnapshot(hive, subKey);
            while (KeySnapshot(hive, subKey) == snapshot)
            {
                Thread.Sleep(KEY_CHANGE_POLL_MS);
            }
        }

        /// <summary>
        /// Registers the type as an in-process COM server of the hive's own classes
        /// (Software\Classes\CLSID) and approves it as a shell extension, so Explorer loads it
        /// for a per-user install as well.
        /// </summary>
        public static void RegisterExplorerExtensionClsId(Type t, RegistryHive hive)
        {
            string clsid = t.GUID.ToString("B").ToUpperInvariant();
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            {
                using (RegistryKey clsidKey = baseKey.CreateSubKey(@"Software\Classes\CLSID\" + clsid))
                {
                    clsidKey.SetValue(null, t.FullName);
                    using (RegistryKey server = clsidKey.CreateSubKey("InprocServer32"))
                    {
                        server.SetValue(null, "mscoree.dll");
                        server.SetValue("ThreadingModel", "Apartment");
                        server.SetValue("Class", t.FullName);
                        server.SetValue("Assembly", t.Assembly.FullName);
                        server.SetValue("RuntimeVersion", t.Assembly.ImageRuntimeVersion);
                        server.SetValue("CodeBase", t.Assembly.CodeBase);
                    }
                }
                using (RegistryKey approved = baseKey.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved"))
                {
                    approved.SetValue(clsid, t.FullName);
                }
            }
        }

        public static void UnregisterExplorerExtensionClsId(Type t, RegistryHive hive)
        {
            string clsid = t.GUID.ToString("B").ToUpperInvariant();
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            {
                baseKey.DeleteSubKeyTree(@"Software\Classes\CLSID\" + clsid, false);
                using (RegistryKey approved = baseKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved", true))
                {
                    if (approved != null)
                    {
                        approved.DeleteValue(clsid, false);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a key with the WOW64 view flag of samDesired; 0 when opened. Off Windows the
        /// opened RegistryKey itself stands behind the pointer, and PointerToRegistryKey gives it
        /// back.
        /// </summary>
        public static int RegOpenKeyEx(RegistryHive hive, string subKey, RegOption options, RegSAM samDesired, out IntPtr hkResult)
        {
            if (IsWindows)
            {
                return NativeRegOpenKeyEx(new UIntPtr(unchecked((uint)hive)), subKey, (int)options, (int)samDesired, out hkResult);
            }

            hkResult = IntPtr.Zero;
            RegistryView view = (samDesired & RegSAM.WOW64_64Key) != 0 ? RegistryView.Registry64
                : (samDesired & RegSAM.WOW64_32Key) != 0 ? RegistryView.Registry32 : RegistryView.Default;
            bool writable = (samDesired & (RegSAM.KEY_SET_VALUE | RegSAM.KEY_CREATE_SUB_KEY)) != 0;
            RegistryKey key;
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                key = baseKey.OpenSubKey(subKey, writable);
            }
            if (key == null)
            {
                return ERROR_FILE_NOT_FOUND;
            }
            hkResult = GCHandle.ToIntPtr(GCHandle.Alloc(key));
            return ERROR_SUCCESS;
        }

        /// <summary>
        /// Wraps a handle from RegOpenKeyEx; with ownsHandle the RegistryKey closes it when
        /// disposed.
        /// </summary>
        public static RegistryKey PointerToRegistryKey(IntPtr hKey, bool writable, bool ownsHandle)
        {
            if (IsWindows)
            {
                return RegistryKey.FromHandle(new SafeRegistryHandle(hKey, ownsHandle));
            }

            GCHandle handle = GCHandle.FromIntPtr(hKey);
            RegistryKey key = (RegistryKey)handle.Target;
            if (ownsHandle)
            {
                handle.Free();
            }
            return key;
        }

        private static object GetValue(RegistryKey baseKey, string subKey, string valueName)
        {
            using (RegistryKey key = baseKey.OpenSubKey(subKey))
            {
                return key == null ? null : key.GetValue(valueName);
            }
        }

        private static string KeySnapshot(RegistryHive hive, string subKey)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (RegistryKey key = baseKey.OpenSubKey(subKey))
            {
                if (key == null)
                {
                    return null;
                }
                StringBuilder builder = new StringBuilder();
                foreach (string name in key.GetValueNames())
                {
                    builder.Append(name).Append('=').Append(key.GetValue(name)).Append('\n');
                }
                builder.Append(string.Join("\n", key.GetSubKeyNames()));
                return builder.ToString();
            }
        }
    }
}
