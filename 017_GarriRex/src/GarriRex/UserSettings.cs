/*
 * Keeps per-user settings and sync-root records in the current user's registry hive, and converts
 * strings to ASCII bytes. Each settings property reopens its registry key on every get or set, so
 * nothing is cached and the registry is the only shared state. Most settings live under the
 * OutlookPlugIn subkey, the Wisp values under Software\Dalmedex\Wisp, and the section flags are
 * read-only checks under Software\DalmeDex\Sections. SyncRoots stores one subkey per server
 * holding an email and a root folder, and its lookups by empty server expect exactly one such
 * subkey. MigrateFromDB copies that record out of an SQLite table into the registry and drops the
 * table once the copy succeeds.
 */
using System;
using Microsoft.Win32;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using System.Linq;

namespace GarriRex
{
    /// <summary>
    /// Static accessors over registry values; a missing value falls back to the default passed to
    /// GetValue, and setters write DWORDs so later getters can unbox them as int.
    /// </summary>
    public class UserSettings
    {
        private const string WISP_KEY_NAME = "Wisp";
        /// <summary>
        /// Returns a writable HKCU\Software\DalmeDex\OutlookPlugIn key and creates any missing
        /// level. The first OpenSubKey("Software") is read-only, so each creation reopens Software
        /// with write access before calling CreateSubKey.
        /// </summary>
        private static RegistryKey GetUserRegKey()
        {
            RegistryKey Key = Registry.CurrentUser.OpenSubKey("Software");
            // Opened writable so the later OpenSubKey("OutlookPlugIn", true) call on this handle
            // can also be writable.
            Key = Key.OpenSubKey("DalmeDex", true);
            if (Key == null)
                Key = Registry.CurrentUser.OpenSubKey("Software", true).CreateSubKey("DalmeDex");
            Key = Key.OpenSubKey("OutlookPlugIn", true);
            if (Key == null)
                Key = Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("DalmeDex", true).CreateSubKey("OutlookPlugIn");
            return Key;
        }

        /// <summary>
        /// Windows registry key names are case-insensitive, so "Dalmedex" here names the same key
        /// as "DalmeDex" used elsewhere.
        /// </summary>
        private static RegistryKey GetDalmedexRegKey()
        {
            return Registry.CurrentUser.CreateSubKey(@"Software\Dalmedex");
        }

        /// <summary>
        /// CreateSubKey opens the key for writing and creates Software\Dalmedex\Wisp on first use,
        /// so the Wisp setters and getters never see a null key.
        /// </summary>
        public static RegistryKey GetWispRegKey()
        {
            return Registry.CurrentUser.CreateSubKey(@"Software\Dalmedex\" + WISP_KEY_NAME);
        }

        public static bool DisableOutlookPlugin
        {
            get
            {
                // A missing value reads as 0 (enabled); only a stored 1 counts as disabled, so any
                // other number such as 2 also reads as false. A value stored with a non-DWORD kind
                // makes the (int) cast throw InvalidCastException.
                object val = GetUserRegKey().GetValue("dwDisableOLPlugin", 0);
                return ((int)val) == 1;
            }
            set
            {
                int index = (value ? 1 : 0);
                GetUserRegKey().SetValue("dwDisableOLPlugin", index, RegistryValueKind.DWord);
            }
        }
        public static bool DisablePDFPlugin
        {
            get
            {
                object val = GetUserRegKey().GetValue("dwDisableWIRMPDFPlugin", 0);
                return ((int)val) == 1;
            }
            set
            {
                int index = (value ? 1 : 0);
                GetUserRegKey().SetValue("dwDisableWIRMPDFPlugin", index, RegistryValueKind.DWord);
            }
        }
        public static bool DisableWordExcelPowerPointPlugin
        {
            get
            {
                object val = GetUserRegKey().GetValue("dwDisableWIRMOfficePlugin", 0);
                return ((int)val) == 1;
            }
            set
            {
                int index = (value ? 1 : 0);
                GetUserRegKey().SetValue("dwDisableWIRMOfficePlugin", index, RegistryValueKind.DWord);
            }
        }

        public static DalmeDexSendType SendType
        {
            get
            {
                // A stored DWORD comes back as a boxed int and is cast to the enum; when the value
                // is absent the boxed int 0 default is cast instead.
                object val = GetUserRegKey().GetValue("dwSendType", 0);
                return (DalmeDexSendType)val;
            }
            set
            {
                int index = (int)value;
                GetUserRegKey().SetValue("dwSendType", index, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// GetValue without a default returns null only when the value is absent, so this tells
        /// "never saved" apart from a saved 0, which SendType would report the same as its default.
        /// </summary>
        public static bool IsSendTypeSaved
        {
            get
            {
                object val = GetUserRegKey().GetValue("dwSendType");
                return val != null;
            }
        }

        public static int AboveSizeInMB
        {
            get
            {
                // An absent value yields 10; a stored value is returned and written as given.
                return (int)GetUserRegKey().GetValue("dwAboveSizeInMB", 10 /*default*/);
            }
            set
            {                
                GetUserRegKey().SetValue("dwAboveSizeInMB", value, RegistryValueKind.DWord);
            }
        }

        public static WhenToSendWithDalmeDex WhenToSendWithDalmeDex
        {
            get
            {
                // When the value is absent the default is the boxed enum itself, so the cast
                // returns Never; a stored value comes back as a boxed int.
                object val = GetUserRegKey().GetValue("dwRmndrOpt", WhenToSendWithDalmeDex.Never);
                return (WhenToSendWithDalmeDex)val;
            }
            set
            {
                int index = (int)value;
                GetUserRegKey().SetValue("dwRmndrOpt", index, RegistryValueKind.DWord);
            }
        }

        public static bool AlwaysAskBeforeSending
        {
            get
            {
                // Unlike the other flags this defaults to 1, so an absent value reads as true.
                object val = GetUserRegKey().GetValue("dwAlwaysAskBeforeSending", 1);
                return ((int)val) == 1;
            }
            set
            {
                int index = (value ? 1 : 0);
                GetUserRegKey().SetValue("dwAlwaysAskBeforeSending", index, RegistryValueKind.DWord);
            }
        }

        public static bool BetaFeaturesEnabled
        {
            get
            {
                // Read from the parent Software\Dalmedex key rather than the OutlookPlugIn subkey
                // used by the other settings.
                return ((int)GetDalmedexRegKey().GetValue("EnableBetaFeatures", 0)) == 1;
            }
            set
            {
                int index = (value ? 1 : 0);
                GetDalmedexRegKey().SetValue("EnableBetaFeatures", index, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Opens the Sections key read-only and disposes it; a missing key or a missing value reads
        /// as false, and only a stored 1 counts as set.
        /// </summary>
        private static bool IsSectionSet(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\DalmeDex\Sections"))
            {
                return key != null && ((int)key.GetValue(name, 0)) == 1;
            }
        }

        public static bool OfficePluginInstalled
        {
            get
            {
                return IsSectionSet("Office");
            }
        }
        public static bool OutlookPluginInstalled
        {
            get
            {
                return IsSectionSet("Outlook");
            }
        }
        public static bool PDFPluginInstalled
        {
            get
            {
                // True if either the Reader or the Acrobat section flag is 1. A missing Sections
                // key reads as false.
                return IsSectionSet("AcrobatReader")
                    || IsSectionSet("AdobeAcrobat");
            }
        }

        /// <summary>
        /// Default sharing permissions, all stored in the same OutlookPlugIn key as the settings
        /// above; View defaults to allowed and every other flag to not allowed.
        /// </summary>
        public class Permissions
        {
            public static bool View
            {
                get
                {
                    return ((int)GetUserRegKey().GetValue("dwAllowView", 1)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwAllowView", (value ? 1 : 0), RegistryValueKind.DWord);
                }
            }
            public static bool Print
            {
                get
                {
                    return ((int)GetUserRegKey().GetValue("dwAllowPrint", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwAllowPrint", (value ? 1 : 0), RegistryValueKind.DWord);
                }
            }
            public static bool Edit
            {
                get
                {
                    return ((int)GetUserRegKey().GetValue("dwAllowEdit", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwAllowEdit", (value ? 1 : 0), RegistryValueKind.DWord);
                }
            }
            public static bool CopyPaste
            {
                get
                {
                    return ((int)GetUserRegKey().GetValue("dwAllowCopy", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwAllowCopy", (value ? 1 : 0), RegistryValueKind.DWord);
                }
            }
            public static bool DownloadProtected
            {
                get
                {
                    return ((int)GetUserRegKey().GetValue("dwDownloadProtected", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwDownloadProtected", (value ? 1 : 0), RegistryValueKind.DWord);
                }
            }
            /// <summary>
            /// Reports whether a value was ever written, since the DownloadProtected getter cannot
            /// tell an absent value from a stored 0.
            /// </summary>
            public static bool IsDownloadProtectedSaved
            {
                get
                {
                    return GetUserRegKey().GetValue("dwDownloadProtected") != null;
                }
            }
            public static bool Watermark
            {
                get
                {
                    return ((int)GetUserRegKey().GetValue("dwWatermark", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwWatermark", (value ? 1 : 0), RegistryValueKind.DWord);
                }
            }
            public static bool IsWatermarkSaved
            {
                get
                {
                    return GetUserRegKey().GetValue("dwWatermark") != null;
                }
            }
            public static bool ProgrammaticAccess
            {
                get
                {
                    return ((int)GetUserRegKey().GetValue("dwProgrammaticAccess", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwProgrammaticAccess", (value ? 1 : 0), RegistryValueKind.DWord);
                }
            }
            public static bool Spotlight
            {
                get
                {
                    return ((int)GetUserRegKey().GetValue("dwSpotlight", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwSpotlight", (value ? 1 : 0), RegistryValueKind.DWord);
                }
            }

            public static ForwardPermissionType Forward
            {
                get
                {
                    // An absent value returns the boxed Forbidden default; a stored DWORD is cast
                    // from its boxed int.
                    object val = GetUserRegKey().GetValue("dwPerms", ForwardPermissionType.Forbidden);
                    return (ForwardPermissionType)val;
                }
                set
                {
                    int index = (int)value;
                    GetUserRegKey().SetValue("dwPerms", index, RegistryValueKind.DWord);
                }
            }
            /// <summary>
            /// Stored inverted: dwHasExp 0 means Never is true. Setting Never to true writes 0,
            /// setting it false writes 1, and an absent value reads as 0, so Never is true by
            /// default.
            /// </summary>
            public static bool Never
            {
                get
                {
                    return ((int)GetUserRegKey().GetValue("dwHasExp", 0)) == 0;
                }
                set
                {
                    GetUserRegKey().SetValue("dwHasExp", (value ? 0 : 1), RegistryValueKind.DWord);
                }
            }

            public static DocumentExpirationOption DocumentExpiration
            {
                get
                {
                    // Falls back to OneYear when dwWithin has not been written; DocumentExpiration
                    // is stored separately from the Never flag.
                    object val = GetUserRegKey().GetValue("dwWithin", DocumentExpirationOption.OneYear);
                    return (DocumentExpirationOption)val;
                }
                set
                {
                    int index = (int)value;
                    GetUserRegKey().SetValue("dwWithin", index, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>
        /// Values kept in the Software\Dalmedex\Wisp key returned by GetWispRegKey, separate from
        /// the OutlookPlugIn settings.
        /// </summary>
        public class Wisp
        {
            private const string LAST_PROGRAM_ID_VALUE = "LastProgramID";
            private const string EXPLAINED_VALUE = "ExplanationWindowShown";
            private const string WIN7_SHOULD_SET_VAL = "Win7Set";
            public static string LastProgramID
            {
                get
                {
                    // GetValue returns null when the value is absent, so this property can return
                    // null; a value stored with a non-string kind makes the cast throw.
                    return (string)GetWispRegKey().GetValue(LAST_PROGRAM_ID_VALUE);
                }
                set
                {
                    GetWispRegKey().SetValue(LAST_PROGRAM_ID_VALUE, value, RegistryValueKind.String);
                }
            }
            public static bool ConfigurationWindowShown
            {
                get
                {
                    // An absent value reads as 1, so this reports true until false has been
                    // written.
                    return (int)GetWispRegKey().GetValue(EXPLAINED_VALUE, 1) == 1;
                }
                set
                {
                    GetWispRegKey().SetValue(EXPLAINED_VALUE, value ? 1 : 0, RegistryValueKind.DWord);
                }
            }
            public static bool Win7AssociationHasSet
            {
                get
                {
                    // Also defaults to true when the Win7Set value has not been written.
                    return (int)GetWispRegKey().GetValue(WIN7_SHOULD_SET_VAL, 1) == 1;
                }
                set
                {
                    GetWispRegKey().SetValue(WIN7_SHOULD_SET_VAL, value ? 1 : 0, RegistryValueKind.DWord);
                }
            }
            
        }
    }

    public class StringUtils
    {
        /// <summary>
        /// Encodes the string as UTF-16 and converts the bytes to ASCII; with the ASCII encoder's
        /// default replacement each non-ASCII character becomes '?' (0x3F), so "aé" yields 0x61
        /// 0x3F. A null argument makes GetBytes throw ArgumentNullException.
        /// </summary>
        public static byte[] UniToASCII(string unicodeString)
        {
            System.Text.Encoding ascii = System.Text.Encoding.ASCII;
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;
            byte[] unicodeBytes = unicode.GetBytes(unicodeString);
            return System.Text.Encoding.Convert(unicode, ascii, unicodeBytes);
        }
    }



    /// <summary>
    /// Each server is a subkey of Software\DalmeDex\Sync Roots holding string values "Email" and
    /// "Root Folder"; lookups without a server treat more than one subkey as an error.
    /// </summary>
    public class SyncRoots
    {
        private static string EMAIL = "Email";
        private static string ROOT_FOLDER = "Root Folder";
        private static string syncRootsRegPath = @"Software\DalmeDex\Sync Roots";

        /// <summary>
        /// The subkey name of a server. Mono's registry splits key names at '/', so off Windows a
        /// server stored with its scheme ("http://host:port") is kept escaped; ServerName reverses it.
        /// </summary>
        private static string KeyName(string server)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? server : Uri.EscapeDataString(server);
        }

        private static string ServerName(string keyName)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? keyName : Uri.UnescapeDataString(keyName);
        }

        /// <summary>
        /// Copies the sync root from the SQLite SYNC_ROOTS table into the registry and drops the
        /// table only after AddSyncRoot reports success. Any failure, including a SyncRootException
        /// from AddSyncRoot, is logged and swallowed, and the table is left in place so a later
        /// call can try again.
        /// </summary>
        public static void MigrateFromDB(SQLiteDal.DAL dal)
        {
            try
            {
                if (!dal.SyncRoots.TableExists())
                    return;

                string server = dal.SyncRoots.GetSyncUserServer();
                // A null server from the table means there is nothing to migrate, so the table is
                // kept as is.
                if (server == null) return;

                string email = dal.SyncRoots.GetSyncUserEmailByServer(server);
                string root = dal.SyncRoots.GetSyncRootFolderByServer("");

                // All three values must be present; if any is null or empty the record is not
                // written and the table is not dropped.
                if (!String.IsNullOrEmpty(server) &&
                    !String.IsNullOrEmpty(email) &&
                    !String.IsNullOrEmpty(root))
                {
                    if (SyncRoots.AddSyncRoot(server, email, root))
                    {
                        string sql = @"DROP TABLE SYNC_ROOTS";
                        dal.RunNonQuery(sql);
                    }
                }
            }
            catch (Exception ex)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException("Caught exception querying for SYNC_ROOTS table", ex);
            }
        }

        /// <summary>
        /// Returns null when the Sync Roots key is missing or has no server subkeys, and the
        /// unescaped name when there is exactly one. Two or more subkeys raise SyncRootException,
        /// which the catch logs and rethrows unchanged.
        /// </summary>
        public static string GetSyncUserServer()
        {
            string server = null;

            try
            {
                using (RegistryKey serversKey = Registry.CurrentUser.OpenSubKey(syncRootsRegPath))
                {
                    if (serversKey == null)
                        return null;

                    string[] servers = serversKey.GetSubKeyNames();
                    if (servers.Count() == 0)
                        return null;
                    if (servers.Count() > 1)
                        throw new SyncRootException("Duplicate Sync Roots!");

                    server = ServerName(servers[0]);
                }
            }
            catch (Exception ex)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException("Caught exception trying to get Sync server from the registry", ex);
                throw;
            }

            return server;
        }

        /// <summary>
        /// True when the Sync Roots key exists and has at least one server subkey; unlike
        /// GetSyncUserServer it does not reject several subkeys. Errors are logged and rethrown.
        /// </summary>
        public static bool SyncInitialized()
        {
            bool initialized = false;

            try
            {
                using (RegistryKey serversKeys = Registry.CurrentUser.OpenSubKey(syncRootsRegPath))
                {
                    if (serversKeys != null && serversKeys.GetSubKeyNames().Count() > 0)
                        initialized = true;
                }
            }
            catch (Exception ex)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException("Failed to check if Sync is initialized!", ex);
                throw;
            }

            return initialized;
        }

        /// <summary>
        /// CreateSubKey creates Sync Roots and any missing parent keys as needed, and reopens an
        /// existing server subkey, so calling it again for the same server overwrites its email and
        /// root folder.
        /// </summary>
        public static bool AddSyncRoot(string server, string email, string root)
        {
            try
            {
                using (RegistryKey serverKey = Registry.CurrentUser.CreateSubKey(syncRootsRegPath + @"\" + KeyName(server)))
                {
                    if (serverKey == null)
                        return false;

                    // SetValue without a kind stores these strings as REG_SZ, which the lookups
                    // read back with "as string".
                    serverKey.SetValue(EMAIL, email);
                    serverKey.SetValue(ROOT_FOLDER, root);
                }
            }
            catch (Exception ex)
            {
                // The caller receives a SyncRootException with only this formatted message; the
                // original exception is logged here.
                string err = string.Format("Caught exception trying to add Sync root, server: {0}, email: {1}, root: {2}", server, email, root);
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException(err, ex);
                throw new SyncRootException(err);
            }
            return true;
        }

        /// <summary>
        /// Deletes the server's subkey through a writable handle. DeleteSubKey throws if the subkey
        /// is absent or has its own subkeys, and any exception, including a missing Sync Roots key,
        /// surfaces as SyncRootException, so a true return means the subkey was removed.
        /// </summary>
        public static bool DeleteSyncRoot(string server, string email = null)
        {
            try
            {
                using (RegistryKey rootsKey = Registry.CurrentUser.OpenSubKey(syncRootsRegPath, true))
                {
                    rootsKey.DeleteSubKey(KeyName(server));
                }
            }
            catch (Exception ex)
            {
                string err = string.Format("Error deleting Sync root for server {0}", server);
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException(err, ex);
                throw new SyncRootException(err);
            }
            return true;
        }

        /// <summary>
        /// Removes the whole Sync Roots tree with every server under it. Errors, such as the key
        /// already being absent, are logged and not thrown, so the method returns true whenever it
        /// returns.
        /// </summary>
        public static bool DeleteSyncRoots()
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(syncRootsRegPath);
            }
            catch (Exception ex)
            {
                string err = string.Format("Error deleting Sync roots for server");
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException(err, ex);
            }
            return true;
        }

        /// <summary>
        /// With an empty or null server the single server subkey is used; its name goes through
        /// ServerName and back through KeyName for the lookup, so callers pass and see the plain
        /// server string. Returns null when the roots key, the server subkey or the Email value is
        /// missing.
        /// </summary>
        public static string GetSyncUserEmailByServer(string server = "")
        {
            try
            {
                using (RegistryKey rootsKey = Registry.CurrentUser.OpenSubKey(syncRootsRegPath))
                {
                    if (rootsKey == null)
                        return null;

                    //if server is not provided, take the first server
                    if (string.IsNullOrEmpty(server))
                    {
                        string[] servers = rootsKey.GetSubKeyNames();
                        // The duplicate check runs before the empty check, but both end in the
                        // catch below or a null return, so order only matters for which outcome
                        // two or more subkeys produce.
                        if (servers.Count() > 1)
                            throw new SyncRootException("Duplicate Sync Roots!");
                        if (servers.Count() == 0)
                            return null;

                        server = ServerName(servers[0]);
                    }

                    using (RegistryKey serverKey = rootsKey.OpenSubKey(KeyName(server)))
                    {
                        if (serverKey == null)
                            return null;

                        return serverKey.GetValue(EMAIL) as string;
                    }
                }
            }
            catch (Exception ex)
            {
                // By this point server may already hold the name found above, so the message names
                // that server rather than the empty argument.
                String err = String.Format("Error getting user email for server {0}", server ?? "");
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException(err, ex);
                throw new SyncRootException(err);
            }
        }

        /// <summary>
        /// Same lookup rules as GetSyncUserEmailByServer, reading the "Root Folder" value; a
        /// missing roots key, server subkey or value yields null, and any exception becomes a
        /// SyncRootException.
        /// </summary>
        public static string GetSyncRootFolderByServer(string server = "")
        {
            try
            {
                using (RegistryKey rootsKey = Registry.CurrentUser.OpenSubKey(syncRootsRegPath))
                {
                    if (rootsKey == null)
                        return null;

                    //if server is not provided, take the first server
                    if (String.IsNullOrEmpty(server))
                    {
                        string[] servers = rootsKey.GetSubKeyNames();
                        if (servers.Count() > 1)
                            throw new SyncRootException("Duplicate Sync Roots!");
                        if (servers.Count() == 0)
                            return null;
                        server = ServerName(servers[0]);
                    }

                    using (RegistryKey serverKey = rootsKey.OpenSubKey(KeyName(server)))
                    {
                        if (serverKey == null)
                            return null;

                        return serverKey.GetValue(ROOT_FOLDER) as string;
                    }
                }
            }
            catch (Exception ex)
            {
                string err = string.Format("Error getting root folder for server {0}", server ?? "");
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException(err, ex);
                throw new SyncRootException(err);
            }
        }

        /// <summary>
        /// Ensures the Sync Roots key exists, creating parent keys as needed. The SyncRootException
        /// thrown for a null key is itself caught below, logged again and replaced by a new
        /// SyncRootException with the same message.
        /// </summary>
        public static void CreateSyncRootsRegistry()
        {
            try
            {
                using (RegistryKey rootsKey = Registry.CurrentUser.CreateSubKey(syncRootsRegPath))
                {
                    if (rootsKey == null)
                    {
                        DalmeDex.Engine.ServerInterop.Logger.Log.Error("Error creating Sync roots in the registry ");
                        throw new SyncRootException("Error creating Sync roots in the registry ");
                    }
                }
            }
            catch (Exception ex)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException("Error creating Sync roots in the registry ", ex);
                throw new SyncRootException("Error creating Sync roots in the registry ");
            }
        }

        /// <summary>
        /// For each server subkey, looks up its email and deletes the root when the database no
        /// longer lists that email as registered for the server. Any exception, including one from
        /// a single server's lookup or delete, stops the loop and is only logged.
        /// </summary>
        public static void DeleteUnregisteredRoots()
        {
            try
            {
                using (var rootsKey = Registry.CurrentUser.OpenSubKey(syncRootsRegPath)) 
                {
                    //currently there's supposed to be only one server
                    var servers = rootsKey.GetSubKeyNames();
                    // Names are unescaped here because GetSyncUserEmailByServer and DeleteSyncRoot
                    // apply KeyName themselves.
                    foreach (var server in servers.Select(ServerName))
                    {
                        var email = GetSyncUserEmailByServer(server);
                        DeleteIfUnregistered(server, email);
                    }
                }

               
            }
            catch (Exception ex)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException("Error while deleting bad roots", ex);
            }
        }

        /// <summary>
        /// Opens a new DAL on the session's database path for each call and disposes it afterwards.
        /// A failure from DeleteSyncRoot propagates to DeleteUnregisteredRoots, where it is logged.
        /// </summary>
        private static void DeleteIfUnregistered(string server, string email)
        {
            using (var dal = new SQLiteDal.DAL(Sessions.Instance.DatabasePath))
            {
                if (!dal.Registrations.IsEmailRegistered(email, server))
                {
                    DalmeDex.Engine.ServerInterop.Logger.Log.Debug("Deleting unregistered sync root {0}, {1}", email, server);
                    DeleteSyncRoot(server, email);
                }
            }
        }       
    }

    /// <summary>
    /// Raised by the SyncRoots methods to report registry failures and duplicate server subkeys
    /// under a single exception type that callers can catch.
    /// </summary>
    class SyncRootException : Exception
    {
        public SyncRootException(string message)
            : base(message)
        {
        }
    }
}
