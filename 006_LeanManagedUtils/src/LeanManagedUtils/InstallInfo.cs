/*
 * Finds where the product is installed and reads installer facts through P/Invoke into msi.dll and
 * through the registry. InstallLocation is the main entry: it tries a registry path first, then
 * scans the installed MSI products, and caches the first non-empty answer in a static field.
 * GetPackageName and GetInstallLocation scan the same way. They enumerate product codes, keep the
 * products whose ProductName contains the company name from the resources, and compare each
 * product's VersionString with a version. GetVersionInfo reads ProductVersion straight from an
 * .msi file, and the other members answer setup-mode and OS-version questions.
 */
namespace LeanManagedUtils
{
    using GarriRex.Properties;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Microsoft.Win32;
    using System.Security.Principal;

    public static class InstallInfo
    {
        [DllImport("msi.dll", ExactSpelling = true)]
        private static extern uint MsiCloseHandle(IntPtr hAny);
        [DllImport("msi.dll", ExactSpelling=true)]
        private static extern IntPtr MsiCreateRecord(uint cParams);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiDatabaseOpenViewW(IntPtr hDatabase, [MarshalAs(UnmanagedType.LPWStr)] string szQuery, out IntPtr phView);
        /// <summary>
        /// Returns 0 while the index names an installed product and a non-zero code once
        /// enumeration runs out, which is what ends the while loops below.
        /// </summary>
        [DllImport("msi.dll", SetLastError = true)]
        private static extern int MsiEnumProducts(int iProductIndex, StringBuilder lpProductBuf);
        /// <summary>
        /// len is in/out: on entry it is the buffer capacity in characters, and on return it is the
        /// length of the value written.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiGetProductInfo(string product, string property, [Out] StringBuilder valueBuf, ref int len);
        [DllImport("msi.dll", SetLastError = true)]
        private static extern uint MsiOpenDatabase(string szDatabasePath, IntPtr phPersist, out IntPtr phDatabase);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiRecordGetString(IntPtr hRecord, int iField, [Out] StringBuilder szValueBuf, ref int pcchValueBuf);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiViewExecute(IntPtr hView, IntPtr hRecord);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiViewFetch(IntPtr hView, out IntPtr hRecord);

        public static bool IsXP
        {
            get
            {
                // True only for NT major version 5 with a minor version above 0, such as 5.1 or
                // 5.2; 5.0 and 6.x give false.
                return ((Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major == 5)) && (Environment.OSVersion.Version.Minor > 0);
            }
        }

        public static string GetVersionInfo(string fileName)
        {
            // The Property table has the columns Property and Value, so the wanted value sits in
            // field 2 of the fetched record.
            string str = "SELECT * FROM Property WHERE Property = 'ProductVersion'";
            IntPtr phDatabase = IntPtr.Zero;
            IntPtr phView = IntPtr.Zero;
            IntPtr phRecord = IntPtr.Zero;
            // Holds up to 255 characters, matching pcchValueBuf, which tells MsiRecordGetString
            // the capacity.
            StringBuilder szValueBuf = new StringBuilder(0xff);
            int pcchValueBuf = 0xff;
            MsiOpenDatabase(fileName, IntPtr.Zero, out phDatabase);
            phRecord = MsiCreateRecord(1);
            MsiDatabaseOpenViewW(phDatabase, str, out phView);
            MsiViewExecute(phView, phRecord);
            // Replaces phRecord with the fetched row, which is the record read on the next line.
            MsiViewFetch(phView, out phRecord);
            MsiRecordGetString(phRecord, 2, szValueBuf, ref pcchValueBuf);
            // All three handles are closed before the buffer is read; the value is already copied
            // into the managed StringBuilder.
            MsiCloseHandle(phDatabase);
            MsiCloseHandle(phView);
            MsiCloseHandle(phRecord);
            return szValueBuf.ToString();
        }

        public static string GetRegistryHKLMBinPath()
        {
            string str = string.Empty;
            try
            {
                // The "as string" cast yields null when the value is missing or not a string, so
                // the user-hive lookup then runs.
                str = RegUtils.GetHKLM6432Value(@"Software\DalmeDex\OfficePlugin", "InstallationPath") as string;
                if (string.IsNullOrEmpty(str))
                {
                    // OpenSubKey returns null when the key is absent, and the call on it then
                    // throws; the empty catch absorbs that.
                    str = (string)Registry.CurrentUser.OpenSubKey(@"Software\DalmeDex\OfficePlugin").GetValue("InstallationPath");
                }
            }
            catch
            {
            }
            // The result may be empty or null; callers test with string.IsNullOrEmpty.
            return str;
        }
        public static bool AllUsersSetup()
        {
            return RegUtils.RegKeyExist(@"SOFTWARE\DalmeDex\OfficePlugIn", Microsoft.Win32.RegistryHive.LocalMachine, true);
        }

        public static bool SystemSetup()
        {
            // Only a stored value of 1 counts as a system install; the default 0 applies when no
            // value exists, and Convert.ToInt32 throws on text that isn't a number.
            return (Convert.ToInt32(RegUtils.GetUserSpecificRegValue(@"Software\DalmeDex", "SystemInstall", 0)) == 1);
        }

        private static string m_installLocation;
        public static string InstallLocation()
        {
            // An empty or null result is not cached, so every call repeats the lookups until one
            // of them yields a path.
            if (string.IsNullOrEmpty(m_installLocation))
            {
                 string registryHKLMBinPath = GetRegistryHKLMBinPath();
                if (string.IsNullOrEmpty(registryHKLMBinPath))
                {
                    m_installLocation = GetInstallLocation();
                }
                else
                {
                    m_installLocation = registryHKLMBinPath;
                }
            }

            return m_installLocation;
        }

        public static string GetPackageName(string currentProcessVersionString)
        {
            // 39 characters fit a 38-character product-code GUID plus its terminating null.
            StringBuilder lpProductBuf = new StringBuilder(0x27);
            int iProductIndex = 0;
            // Lower-cased once here, so the match against each product name ignores case.
            string companyNameLower = Resources.CompanyName.ToLower();
            while (MsiEnumProducts(iProductIndex++, lpProductBuf) == 0)
            {
                // Reset for each product because MsiGetProductInfo overwrites len with the
                // returned length.
                int len = 0x200;
                StringBuilder valueBuf = new StringBuilder(len);
                try
                {
                    // A throwing call leaves valueBuf empty.
                    MsiGetProductInfo(lpProductBuf.ToString(), @"ProductName", valueBuf, ref len);
                }
                catch
                {
                }

                if ((valueBuf != null) && valueBuf.ToString().ToLower().Contains(companyNameLower))
                {
                    int packageNameLength = 0x100;
                    StringBuilder packageNameBuf = new StringBuilder(packageNameLength);
                    MsiGetProductInfo(lpProductBuf.ToString(), @"PackageName", packageNameBuf, ref packageNameLength);
                    if (packageNameBuf != null)
                    {
                        int versionLength = 0x20;
                        StringBuilder versionBuf = new StringBuilder(versionLength);
                        MsiGetProductInfo(lpProductBuf.ToString(), @"VersionString", versionBuf, ref versionLength);
                        if (versionBuf != null)
                        {
                            string packageName = packageNameBuf.ToString();
                            string version = versionBuf.ToString();
                            // The first product that passes both the name test and this version
                            // test wins; its cached package file name is returned.
                            if (!string.IsNullOrEmpty(version) && version.Equals(currentProcessVersionString, StringComparison.InvariantCultureIgnoreCase))
                            {
                                return packageName;
                            }
                        }
                    }
                }
            }
            // No matching product gives an empty string, not null.
            return string.Empty;
        }

        /// <summary>
        /// Picks the company's product whose InstallLocation, combined with the running
        /// executable's file name, names an existing file whose version matches the product's
        /// VersionString. Otherwise it falls back to a folder under roaming application data; off
        /// Windows, where no installer runs, to the folder of the running program's own files.
        /// </summary>
        private static string GetInstallLocation()
        {
            StringBuilder lpProductBuf = new StringBuilder(0x27);
            int iProductIndex = 0;
            // msi.dll exists only on Windows; elsewhere only the fallback folder is left.
            while (Environment.OSVersion.Platform == PlatformID.Win32NT && MsiEnumProducts(iProductIndex++, lpProductBuf) == 0)
            {
                int len = 0x200;
                StringBuilder valueBuf = new StringBuilder(len);
                try
                {
                    MsiGetProductInfo(lpProductBuf.ToString(), @"ProductName", valueBuf, ref len);
                }
                catch
                {
                }

                if ((valueBuf != null) && (valueBuf.ToString().ToLower().Contains(Resources.CompanyName.ToLower())))
                {
                    int locationLength = 0x400;
                    StringBuilder locationBuf = new StringBuilder(locationLength);
                    MsiGetProductInfo(lpProductBuf.ToString(), @"InstallLocation", locationBuf, ref locationLength);
                    if (locationBuf != null)
                    {
                        // Only the running executable's file name is kept, so it can be looked for
                        // inside each candidate folder.
                        string exeFileName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                        string installLocation = locationBuf.ToString();
                        string filePath = Path.Combine(installLocation, exeFileName);
                        if (File.Exists(filePath))
                        {
                            string fileVersion = FileVersionInfo.GetVersionInfo(filePath).FileVersion;
                            if (!string.IsNullOrEmpty(fileVersion))
                            {
                                string fileVersionDotted = fileVersion.Replace(',', '.');
                                int versionLength = 0x20;
                                StringBuilder versionBuf = new StringBuilder(versionLength);
                                MsiGetProductInfo(lpProductBuf.ToString(), @"VersionString", versionBuf, ref versionLength);
                                if (versionBuf != null)
                                {
                                    string productVersion = versionBuf.ToString();
                                    if (!string.IsNullOrEmpty(productVersion) && productVersion.Equals(fileVersionDotted, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        return installLocation;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // With the trailing separator an installed location has, as callers append to it.
                return Path.GetDirectoryName(typeof(InstallInfo).Assembly.Location) + Path.DirectorySeparatorChar;
            }
            // Path.Combine yields ApplicationData\<vendor folder>\windows plugin, without the
            // trailing separator the non-Windows branch adds.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DalmeDex", "windows plugin");
        }
    }
}
