/*
 * Implements Explorer icon overlay handlers that ask an out-of-process sync engine, over a WCF
 * named pipe, which overlay a path should carry. Four COM-visible subclasses each fix m_icon to
 * one OverlayIcon value, and the shared OnShouldDisplayOverlayIcon answers yes only when the
 * engine reports that same value for the path. All instances share static state: channel factory,
 * server channel, cached sync root and lookup time, which InitCommunication builds and resets
 * under m_WDPathLock. Registration writes a key named after the class under HKLM or HKCU, chosen
 * by InstallInfo from where the DLL sits.
 */
using LeanManagedUtils;
using LeanManagedUtils.Logging;
using LogicNP.EZShellExtensions;
using System;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Threading;
using ZetaLongPaths;
using DalmeDex.Engine.ManagedInterfaces;
using Microsoft.Win32;
using System.Diagnostics;
using GarriRex;

namespace SyncContextMenuExtension
{
    /// <summary>
    /// Adds no code to DalmeDexContextMenuExt; its attributes name the LocalMachine hive, the
    /// registry key name, and the targets: the "*" extension, Directory and InternetShortcut.
    /// </summary>
    [RegistryHive(RegistryHive.LocalMachine)]
    [Guid("573848EC-0631-4E58-9A87-4AF24C2A8489")]
    [ComVisible(true)]
    [TargetExtension("*", false)]
    [TargetExtension("Directory", false)]
    [TargetExtension("InternetShortcut", false)]
    [RegistryKeyName("DalmeDexContextMenuExt")]
    public class DalmeDexContextMenuExtAllUsers : DalmeDexContextMenuExt
    {
        public DalmeDexContextMenuExtAllUsers()
        {
        }
    }

    /// <summary>
    /// Base for the overlay handlers: holds the registry P/Invoke helpers used at COM registration,
    /// the shared engine connection, and the per-instance m_icon that decides which engine answer
    /// makes this overlay show.
    /// </summary>
    public abstract class WDOverlayIconsExtension : OverlayIconExtension
    {
        /// <summary>
        /// Options for RegCreateKeyEx; only NonVolatile is passed below, so the overlay key
        /// survives a reboot.
        /// </summary>
        [Flags]
        public enum RegOption
        {
            NonVolatile = 0x0000,
            // Key is volatile, it is not preserved when system is rebooted.
            Volatile = 0x0001,
            // Created key is a symbolic link.
            CreateLink = 0x0002,
            // Open for backup or restore special access rules privilege applies.
            BackupRestore = 0x0004,
            // Open symbolic link.
            OpenLink = 0x0008
        }

        /// <summary>
        /// Access-mask bits for RegCreateKeyEx and RegDeleteKeyEx; the calls below pass
        /// WOW64_64Key, with Write or alone, so they work on the 64-bit registry view whatever the
        /// bitness of the host process.
        /// </summary>
        [Flags]
        public enum RegSAM
        {
            /// <summary>
            ///     Required to query the values of a registry key.
            /// </summary>
            QueryValue = 0x0001,

            /// <summary>
            ///     Required to create, delete, or set a registry value.
            /// </summary>
            SetValue = 0x0002,

            /// <summary>
            ///     Required to create a subkey of a registry key.
            /// </summary>
            CreateSubKey = 0x0004,

            /// <summary>
            ///     Required to enumerate the subkeys of a registry key.
            /// </summary>
            EnumerateSubKeys = 0x0008,

            /// <summary>
            ///     Required to request change notifications for a registry key or for subkeys of a registry key.
            /// </summary>
            Notify = 0x0010,

            /// <summary>
            ///     Reserved for system use.
            /// </summary>
            CreateLink = 0x0020,

            /// <summary>
            ///     Indicates that an application on 64-bit Windows should operate on the 32-bit registry view.
            ///     This flag is ignored by 32-bit Windows.
            /// </summary>
            WOW64_32Key = 0x0200,

            /// <summary>
            ///     Indicates that an application on 64-bit Windows should operate on the 64-bit registry view.
            ///     This flag is ignored by 32-bit Windows.
            /// </summary>
            WOW64_64Key = 0x0100,

            /// <summary>
            ///     Indicates that an application on 64-bit Windows should operate on the 64-bit registry view.
            ///     This flag is ignored by 32-bit Windows.
            /// </summary>
            WOW64_Res = WOW64_32Key | WOW64_64Key,

            /// <summary>
            ///     Combines the STANDARD_RIGHTS_READ, QueryValue, EnumerateSubKeys and Notify values.
            /// </summary>
            Read = 0x20019,

            /// <summary>
            ///     Combines the STANDARD_RIGHTS_WRITE, SetValue and CreateSubKey access rights.
            /// </summary>
            Write = 0x20006,

            /// <summary>
            ///     Combines the STANDARD_RIGHTS_EXECUTE and Read access rights.
            /// </summary>
            Execute = 0x20019,

            /// <summary>
            ///     Combines the STANDARD_RIGHTS_REQUIRED, QueryValue, SetValue, CreateSubKey, EnumerateSubKeys, Notify
            ///     and CreateLink access rights.
            /// </summary>
            AllAccess = 0xf003f
        }

        /// <summary>
        /// Disposition that RegCreateKeyEx reports: whether it created the key or opened one that
        /// already existed.
        /// </summary>
        public enum RegResult
        {
            CreatedNewKey = 0x00000001,
            OpenedExistingKey = 0x00000002
        }

        /// <summary>
        /// The overlay state this instance stands for. It defaults to Synced and each subclass
        /// constructor overwrites it. It picks both the icon file and the engine answer that makes
        /// the overlay show.
        /// </summary>
        protected DalmeDex.Engine.ManagedInterfaces.OverlayIcon m_icon = DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Synced;
        /// <summary>
        /// Predefined Win32 root-key handles for HKEY_LOCAL_MACHINE and HKEY_CURRENT_USER, passed
        /// to the P/Invoke calls as parent keys.
        /// </summary>
        static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);

        /// <summary>
        /// Win32 registry functions return 0 on success and an error code otherwise; each call
        /// below compares its result against this.
        /// </summary>
        static int ERROR_SUCCESS = 0x0;
      
        /// <summary>
        /// Creates the key or opens it if it already exists; the handle returned in phkResult must
        /// be released with RegCloseKey.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegCreateKeyEx(
              UIntPtr hKey,
              string lpSubKey,
              int Reserved,
              IntPtr lpClass,
              RegOption dwOptions,
              RegSAM samDesired,
              IntPtr lpSecurityAttributes,
              out IntPtr phkResult,
              out RegResult lpdwDisposition);

        /// <summary>
        /// Marshals the value name and the data as ANSI strings; cbData is the byte count of
        /// lpData.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegSetValueEx(
                IntPtr hKey,
                [MarshalAs(UnmanagedType.LPStr)] string lpValueName,
                int Reserved,
                RegistryValueKind dwType,
                [MarshalAs(UnmanagedType.LPStr)] string lpData,
                int cbData);

         [DllImport("advapi32.dll", SetLastError = true)]
         public static extern int RegCloseKey(IntPtr hKey);

         /// <summary>
         /// Deletes a subkey from the registry view named in samDesired; the key must have no
         /// subkeys of its own.
         /// </summary>
         [DllImport("advapi32.dll", SetLastError = true)]
         public static extern int RegDeleteKeyEx(UIntPtr hKey, string lpSubKey, RegSAM samDesired, uint Reserved);

        /// <summary>
        /// Parent of the overlay keys for per-user installs under HKCU; SYSTEM_OVERLAY_ICON_REG is
        /// used instead for all-users installs under HKLM, as GetExtensionKey chooses.
        /// </summary>
        private static readonly string DALMEDEX_OVERLAY_ICON_REG = @"Software\DalmeDex\ShellIconOverlayIdentifiers";
        private static readonly string SYSTEM_OVERLAY_ICON_REG = @"Software\Microsoft\Windows\CurrentVersion\Explorer\ShellIconOverlayIdentifiers";
        /// <summary>
        /// Shared WCF channel to the engine. Null means not connected, and a failed call sets it
        /// back to null so the next check reconnects.
        /// </summary>
        protected static DalmeDex.Engine.ManagedInterfaces.ISyncEngineServer m_Server = null;
        /// <summary>
        /// Serializes InitCommunication across all overlay instances, since they share the static
        /// connection fields.
        /// </summary>
        protected static object m_WDPathLock = new object();
        /// <summary>
        /// Created once and reused for every channel; discarded only after a connection error in
        /// InitCommunication.
        /// </summary>
        protected static ChannelFactory<DalmeDex.Engine.ManagedInterfaces.ISyncEngineServer> m_pipeFactory = null;
        /// <summary>
        /// Reference time for the polling throttle in InitCommunication. It is set at type load and
        /// restamped by each throttled call, so a call within the first second after load returns
        /// without connecting.
        /// </summary>
        protected static DateTime m_LastEngineLookup = DateTime.Now;
        protected static int ENGINE_POLLING_INTERVAL_MS = 1000; // ms between consecutive polling attempts for the Sync Engine
        /// <summary>
        /// Sync root with exactly one trailing separator, e.g. D:\Root\. It stays empty until the
        /// engine supplies it, and paths outside it never get an overlay.
        /// </summary>
        protected static string m_DalmeDexPath;

        /// <summary>
        /// Created on first use and shared by every instance; the static registration helpers use
        /// it directly because they have no instance.
        /// </summary>
        private static Lazy<Logger> LazyLogger = new Lazy<Logger>(() => new Logger(new ProxyLogger(
                                                                                        "OverlayIconExtension_OutProc",
                                                                                        true,
                                                                                        null)));
        protected Logger Logger => LazyLogger.Value;

        /// <summary>
        /// Four spaces placed before the type name in the registry key; a space sorts before
        /// letters and digits, so these names come ahead of most others in name order.
        /// </summary>
        private static string IconRegPrefix => "    ";
        /// <summary>
        /// Builds the overlay key path. For example, WDSyncedOverlayIconsExtension in an all-users
        /// install gives SYSTEM_OVERLAY_ICON_REG\    WDSyncedOverlayIconsExtension, with the four
        /// spaces.
        /// </summary>
        private static string GetExtensionKey(System.Type t) => Path.Combine(InstallInfo.IsAllUsers() ? SYSTEM_OVERLAY_ICON_REG : DALMEDEX_OVERLAY_ICON_REG, IconRegPrefix + t.Name);

        /// <summary>
        /// Creates the overlay identifier key for t in HKLM or HKCU and stores t's GUID in braced
        /// form, from ToString("B"), as the key's default value; any failure logs the Win32 error
        /// and throws.
        /// </summary>
        protected static void RegisterOverylayIconsExtension(System.Type t)
        {
            IntPtr hKey = IntPtr.Zero;
            try
            {
                UIntPtr parentKey = InstallInfo.IsAllUsers() ? HKEY_LOCAL_MACHINE : HKEY_CURRENT_USER;
                RegResult regResult;
                string keyPath = GetExtensionKey(t);
                var value = t.GUID.ToString("B");
                // WOW64_64Key makes the key land in the 64-bit registry view, the same view
                // UnregisterOverylayIconsExtension deletes from.
                if (RegCreateKeyEx(parentKey, keyPath, 0, IntPtr.Zero,
                    RegOption.NonVolatile, RegSAM.WOW64_64Key | RegSAM.Write, IntPtr.Zero, out hKey, out regResult) != ERROR_SUCCESS)
                {
                    LazyLogger.Value.LogError($"RegCreateKeyEx failed {Marshal.GetLastWin32Error().ToString()}");
                    throw new Exception();
                }

               // An empty value name writes the key's default value rather than a named value.
               if (RegSetValueEx(hKey, string.Empty, 0, RegistryValueKind.String, value, value.Length) != ERROR_SUCCESS)
                {
                    LazyLogger.Value.LogError($"RegSetValueEx failed {Marshal.GetLastWin32Error().ToString()}");
                    throw new Exception();
                }

            }
            finally
            {
                // Runs on success and on both failure paths, so the handle from RegCreateKeyEx is
                // released before an exception leaves.
                RegCloseKey(hKey);
            }
        }

        /// <summary>
        /// Removes the key that RegisterOverylayIconsExtension created, from the same hive and
        /// 64-bit view; a missing key or any other error logs the Win32 code and throws.
        /// </summary>
        protected static void UnregisterOverylayIconsExtension(System.Type t)
        {
            UIntPtr parentKey = InstallInfo.IsAllUsers() ? HKEY_LOCAL_MACHINE : HKEY_CURRENT_USER;
            string keyPath = GetExtensionKey(t);
            if (RegDeleteKeyEx(parentKey, keyPath, RegSAM.WOW64_64Key, 0) != ERROR_SUCCESS)
            {
                LazyLogger.Value.LogError($"RegDeleteKeyEx failed {Marshal.GetLastWin32Error().ToString()}");
                throw new Exception();
            }
        }

        /// <summary>
        /// Reports whether a named event with the fixed name can be opened. Only its existence
        /// matters, so any opened handle is disposed at once, and the result is false when no such
        /// event exists.
        /// </summary>
        protected bool SyncChannelIsSafe()
        {
            EventWaitHandle ev = null;
            bool isValidEvent = false;
            try
            {
                isValidEvent = EventWaitHandle.TryOpenExisting("SyncIsRunningMangedEvent-{1A1BB77F-150C-400F-B8A6-1A88FFFEAC35}", out ev); 
            }
            finally
            {
                if (null != ev)
                {
                    ev.Dispose();
                }
            }
            return isValidEvent;
        }

        public WDOverlayIconsExtension()
        {
        }

        /// <summary>
        /// Connects to the engine lazily, under m_WDPathLock, in stages: throttle, engine process
        /// check, factory, channel, then one fetch of the sync root. Each stage runs only while its
        /// field is still null or empty, so repeated calls finish setup step by step. Any exception
        /// drops channel and factory so the next call starts over.
        /// </summary>
        protected void InitCommunication()
        {
            lock (m_WDPathLock)
            {
                try
                {
                    // A call less than 1000 ms after m_LastEngineLookup only restamps it and
                    // returns. For example, a call 300 ms after the stamp returns and restamps,
                    // and a call 600 ms later returns again because it is measured from the new
                    // stamp.
                    if ((DateTime.Now - m_LastEngineLookup).TotalMilliseconds < ENGINE_POLLING_INTERVAL_MS)
                    {
                        // the extension isn't allowed to poll the engine this often since it communicates with an out-of-proc component which may cause (lock) contention in the engine
                        // we simply try again later
                        m_LastEngineLookup = DateTime.Now;
                        return;
                    }

                    // not a very robust way to check if the engine is running
                    // if the engine isn't running we don't want to try and 
                    // communicate and thus risk an exception       
                    if (m_Server == null && !IsEngineRunning())
                    {
                        Logger.LogTrace("InitCommunication: Engine is not running");
                        return;
                    }

                    // Once a channel exists, the engine process check above is skipped, so a
                    // channel to a stopped engine shows up only when a call on it throws.
                    if (m_pipeFactory == null)
                    {
                        m_pipeFactory = new ChannelFactory<DalmeDex.Engine.ManagedInterfaces.ISyncEngineServer>(
                                           new NetNamedPipeBinding(),
                                           new EndpointAddress("net.pipe://localhost/{C386F1CC-3CFA-4246-8689-78411F517E86}/SyncServer"));
                    }

                    if(m_Server == null)
                    {
                        // CreateChannel returns a proxy without contacting the engine; the first
                        // real request is GetSyncRootFolder below.
                        m_Server = m_pipeFactory.CreateChannel();
                    }
                    if(string.IsNullOrEmpty(m_DalmeDexPath) && m_Server != null)
                    {
                        // For example, D:\Root and D:\Root\\ both become D:\Root\, so the
                        // StartsWith test in OnShouldDisplayOverlayIcon does not match a sibling
                        // such as D:\RootOther.
                        m_DalmeDexPath = m_Server.GetSyncRootFolder();
                        // ensure trailing backslash
                        m_DalmeDexPath = m_DalmeDexPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    }
                    Logger.LogDebug("Communication with Engine initialized");
                }
                catch (Exception e)
                {
                    // Clearing both fields makes the next call rebuild factory and channel;
                    // m_DalmeDexPath is kept as it was.
                    Logger.LogError("Caught error trying to establish communication with the engine: " + e.Message);
                    m_Server = null;
                    m_pipeFactory?.Close();
                    m_pipeFactory = null;

                    GC.Collect();
                }                
            }
        }

        /// <summary>
        /// Returns true when a process named SollaNo, or SollaNo.vshost if there is none, runs
        /// under the same account as the current process. If the current process's owner comes back
        /// empty, any such process counts. Owner names compare case-insensitively.
        /// </summary>
        private static bool IsEngineRunning()
        {
            Process[] procs = Process.GetProcessesByName("SollaNo");
            if (procs.Length == 0)
            {
                procs = Process.GetProcessesByName("SollaNo.vshost");
            }

            // Check to see if instance they are running is under the same user as the current 
            // process
            string engineInstanceOwner = SysFolders.GetProcessOwner(Process.GetCurrentProcess().Id);
            if (string.IsNullOrEmpty(engineInstanceOwner))
            {
                return (procs.Length > 0);
            }

            foreach (var proc in procs)
            {
                if (string.Equals(engineInstanceOwner, SysFolders.GetProcessOwner(proc.Id), System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Answers, for one path, whether this instance's overlay shows: true only when the engine
        /// reports m_icon for it. Returns false when the named event is missing, when no channel or
        /// sync root is available, or when the path is the root itself or lies outside it.
        /// </summary>
        protected override bool OnShouldDisplayOverlayIcon(string path, int attribs)
        {
            if(!SyncChannelIsSafe())
            {
                return false;
            }
            Logger.LogTrace("OnShouldDisplayOverlayIcon: path={0},attribs={1}", path, attribs);
            if (m_Server == null || String.IsNullOrEmpty(m_DalmeDexPath))
            {
                InitCommunication();
            }

            if(m_Server == null || String.IsNullOrEmpty(m_DalmeDexPath))
            {
                return false;
            }

            string localPath = string.Copy(path);
            // With root D:\Root\: D:\Root fails StartsWith, D:\Root\ equals the root,
            // D:\RootOther\x fails StartsWith, and only a path like D:\Root\a\b.txt goes on.
            if (!localPath.StartsWith(m_DalmeDexPath, StringComparison.InvariantCultureIgnoreCase)
                || localPath.Equals(m_DalmeDexPath, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            Logger.LogTrace("OnShouldDisplayOverlayIcon: targetFile={0}", path);

            string fileName = Path.GetFileName(localPath);
            // An existing file directly in the root, e.g. D:\Root\notes.txt whose directory name
            // is D:\Root, never goes to the engine. Such a file shows only on an Error-state
            // instance and only if IsRootValidFile accepts its name. Folders in the root fail
            // File.Exists and take the engine branch.
            if (Path.GetDirectoryName(localPath) == m_DalmeDexPath.TrimEnd('\\') && fileName.Length > 0 && File.Exists(localPath))
            {
                // there are some files at the root of the DalmeDex drive, which shouldn't be considered part of the sync
                return m_icon == DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Error && IsRootValidFile(fileName);
            }
            else
            {
                bool matchesThisIcon = false;
                try
                {
                    // This call fails if the engine has gone away; in that case matchesThisIcon
                    // stays false.
                    matchesThisIcon = (m_Server.GetOverlayIconForFile(localPath) == m_icon);
                }
                catch (Exception e)
                {
                    Logger.LogError("Lost communication with the engine: " + e.Message);
                    m_Server = null; // by requesting the path or icon, if the server is dead we re-try the communication            
                }

                return matchesThisIcon;
            }
        }

        /// <summary>
        /// Returns true for every name except the four listed, compared case-insensitively. For
        /// example, Thumbs.db and DESKTOP.INI give false, while report.docx gives true. It expects
        /// a bare file name, as OnShouldDisplayOverlayIcon passes.
        /// </summary>
        protected bool IsRootValidFile(string path)
        {
            if (!(0 == String.Compare(path, "Quick Start Guide.pdf.url", StringComparison.InvariantCultureIgnoreCase) ||
                0 == String.Compare(path, "Quick Start Guide.pdf", StringComparison.InvariantCultureIgnoreCase) ||
                0 == String.Compare(path, "desktop.ini", StringComparison.InvariantCultureIgnoreCase) ||
                0 == String.Compare(path, "Thumbs.db", StringComparison.InvariantCultureIgnoreCase)))
                return true;

           
            return false;
        }

        /// <summary>
        /// Points the overlay at icon index 0 of the .ico file for m_icon in the install directory,
        /// and always returns true.
        /// </summary>
        protected override bool OnGetOverlayIconFileAndIndex(IconFileAndIndexEventArgs e)
        {
            string file = Path.Combine(LeanManagedUtils.InstallInfo.InstallLocation(), GetIconFileName());
            e.IconFile = file;
            e.IconIndex = 0;
            Logger.LogDebug("Initializing overlay icons, icon path = {0}", file);
            return true;
        }

        /// <summary>
        /// Maps m_icon to an icon file name; Annotations, Locked, Synced and Syncing each have a
        /// file, and any other value yields null.
        /// </summary>
        private string GetIconFileName()
        {
            switch (m_icon)
            {
                case DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Annotations: return "overlay_annotations.ico";
                case DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Locked: return "overlay_locked.ico";
                case DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Synced: return "overlay_synced.ico";
                case DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Syncing: return "overlay_syncing.ico";
                default: return null;
            }
        }
    }

    /// <summary>
    /// Overlay handler for the Locked state. Its static functions run when the assembly is
    /// registered or unregistered for COM.
    /// </summary>
    [Guid("3ACD2FB6-D7A0-4E9F-870B-62B387E72498")]
    [ComVisible(true)]
    public class WDLockedOverlayIconsExtension : WDOverlayIconsExtension
    {
        /// <summary>
        /// Registers the CLSID through RegUtils first, then adds the overlay identifier key;
        /// UnRegister undoes the two steps in reverse order.
        /// </summary>
        [ComRegisterFunction()]
        public static void Register(Type t)
        {
            RegUtils.RegisterExplorerExtensionClsId(t, InstallInfo.IsAllUsers() ? RegistryHive.LocalMachine : RegistryHive.CurrentUser);
            RegisterOverylayIconsExtension(t);
        }
     
        [ComUnregisterFunction()]
        public static void UnRegister(Type t)
        {
            UnregisterOverylayIconsExtension(t);
            RegUtils.UnregisterExplorerExtensionClsId(t, InstallInfo.IsAllUsers() ? RegistryHive.LocalMachine : RegistryHive.CurrentUser);
        }

        public WDLockedOverlayIconsExtension()
            : base()
        {
            // Replaces the base default Synced, so this handler matches only engine answers of
            // Locked and loads overlay_locked.ico.
            m_icon = DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Locked;
        }
    }

    /// <summary>
    /// Same registration pattern as WDLockedOverlayIconsExtension, for the Synced state; its
    /// constructor sets the same value the base field starts with.
    /// </summary>
    [Guid("8FADA02C-F807-4468-9753-2DE67C9481DD")]
    [ComVisible(true)]
    public class WDSyncedOverlayIconsExtension : WDOverlayIconsExtension
    {
        [ComRegisterFunction()]
        public static void Register(Type t)
        {
            RegUtils.RegisterExplorerExtensionClsId(t, InstallInfo.IsAllUsers() ? RegistryHive.LocalMachine : RegistryHive.CurrentUser);
            RegisterOverylayIconsExtension(t);
        }

        [ComUnregisterFunction()]
        public static void UnRegister(Type t)
        {
            UnregisterOverylayIconsExtension(t);
            RegUtils.UnregisterExplorerExtensionClsId(t, InstallInfo.IsAllUsers() ? RegistryHive.LocalMachine : RegistryHive.CurrentUser);
        }

        public WDSyncedOverlayIconsExtension()
            : base()
        {
            m_icon = DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Synced;
        }
    }

    /// <summary>
    /// Same registration pattern, for the Annotations state, using overlay_annotations.ico.
    /// </summary>
    [Guid("3216119B-8CE3-4FB2-AF44-5CBD00D53A7C")]
    [ComVisible(true)]
    public class WDAnnotationsOverlayIconsExtension : WDOverlayIconsExtension
    {
        [ComRegisterFunction()]
        public static void Register(Type t)
        {
            RegUtils.RegisterExplorerExtensionClsId(t, InstallInfo.IsAllUsers() ? RegistryHive.LocalMachine : RegistryHive.CurrentUser);
            RegisterOverylayIconsExtension(t);
        }

        [ComUnregisterFunction()]
        public static void UnRegister(Type t)
        {
            UnregisterOverylayIconsExtension(t);
            RegUtils.UnregisterExplorerExtensionClsId(t, InstallInfo.IsAllUsers() ? RegistryHive.LocalMachine : RegistryHive.CurrentUser);
        }

        public WDAnnotationsOverlayIconsExtension()
            : base()
        {
            m_icon = DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Annotations;
        }
    }

    /// <summary>
    /// Same registration pattern, for the Syncing state, using overlay_syncing.ico.
    /// </summary>
    [Guid("C6BE652E-9507-43DA-A5FC-3D0A9850DDB0")]
    [ComVisible(true)]
    public class WDSyncingOverlayIconsExtension : WDOverlayIconsExtension
    {
        [ComRegisterFunction()]
        public static void Register(Type t)
        {
            RegUtils.RegisterExplorerExtensionClsId(t, InstallInfo.IsAllUsers() ? RegistryHive.LocalMachine : RegistryHive.CurrentUser);
            RegisterOverylayIconsExtension(t);
        }
     
        [ComUnregisterFunction()]
        public static void UnRegister(Type t)
        {
            UnregisterOverylayIconsExtension(t);
            RegUtils.UnregisterExplorerExtensionClsId(t, InstallInfo.IsAllUsers() ? RegistryHive.LocalMachine : RegistryHive.CurrentUser);
        }

        public WDSyncingOverlayIconsExtension()
            : base()
        {
            m_icon = DalmeDex.Engine.ManagedInterfaces.OverlayIcon.Syncing;
        }
    }

    /// <summary>
    /// Decides the install scope by location: all-users when the DLL's folder path contains the
    /// all-users profile folder, with both paths normalized first.
    /// </summary>
    static class InstallInfo
    {
        private static string GetDllDirectory()
        {
            // Folder of the assembly that holds the overlay classes.
            return Path.GetDirectoryName(Assembly.GetAssembly(typeof(WDOverlayIconsExtension)).Location);
        }

        /// <summary>
        /// Converts a path to a full local path without trailing separators, in upper case, so
        /// comparisons ignore case and trailing slashes; for example, C:\ProgramData\ becomes
        /// C:\PROGRAMDATA.
        /// </summary>
        private static string NormalizePath(string path)
        {
            return Path.GetFullPath(new Uri(path).LocalPath)
                   .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                   .ToUpperInvariant();
        }

        public static bool IsAllUsers()
        {
            string dllDirectory = NormalizePath(GetDllDirectory());
            string allUsersDirectory = NormalizePath(Environment.GetEnvironmentVariable("allusersprofile"));
            // This is a substring test, not a prefix test; for example, C:\PROGRAMDATA\APP\BIN
            // contains C:\PROGRAMDATA and gives true.
            return dllDirectory.Contains(allUsersDirectory);
        }
    }
}
