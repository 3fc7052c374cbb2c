/*
 * Static helpers for local file system work, most of them Windows calls with fallbacks elsewhere.
 * GetFileSystemID gives each file or folder a stable 64-bit identity. SetFolderIcon,
 * GetFolderIcon, RemoveFolderIcon and TentativeRemoveDesktopIni manage folder icons through
 * desktop.ini and the shell folder-settings call, and ChangeNotify and RefreshPath make the shell
 * and watchers see changes. Other helpers add and remove deny-write ACL rules, build and parse "
 * (n)" name suffixes, cut paths relative to a sync root, hash files and gzip byte arrays. Shared
 * state is limited to the static deny rules, which Revoke and Add must use alike, and the lock
 * that CreateTempFileForUpload takes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ICSharpCode.SharpZipLib.GZip;
using OpenMcdf;
using DalmeDex.Engine.ManagedInterfaces;
using Microsoft.Win32.SafeHandles;
using static DalmeDex.Engine.ServerInterop.Logger;
using ZetaLongPaths;

using Sessions = DalmeDex.Engine.ServerInterop.Sessions;

namespace GarriRex.Utils
{
    public static class FileSysUtils
    {
        public const string DESKTOP_INI = "desktop.ini";
        public const string THUMBS_DB = "thumbs.db";

        /// <summary>
        /// RemoveFolderIcon and TentativeRemoveDesktopIni point the folder's icon setting at this
        /// path through ModifyFolderIcon before they delete desktop.ini.
        /// </summary>
        public const string NONEXISTENT_ICON_FILE =
            "c:\\E69D1EFB-FCA5-44B5-81DB-7B598365BEEB.ico";/**This is an icon file you can pass to make a folder have no icon file and use default*/

        private const string USERS = "Users";
        /// <summary>
        /// Built once when the type initialises, as domain, separator, user name, in the same form
        /// as a Windows account name.
        /// </summary>
        private static readonly string CURR_USER = System.Environment.UserDomainName + ZlpPathHelper.DirectorySeparatorChar + System.Environment.UserName;

        /// <summary>
        /// Deny-write rules for the Users group and for the current account. RevokeDirPermissions
        /// adds these same objects and AddDirPermissions removes them, so the identity, rights and
        /// type that are removed match those that were added.
        /// </summary>
        private static readonly FileSystemAccessRule users_rule = new FileSystemAccessRule(USERS, FileSystemRights.Write, AccessControlType.Deny);
        private static readonly FileSystemAccessRule user_rule = new FileSystemAccessRule(CURR_USER, FileSystemRights.Write, AccessControlType.Deny);
        /// <summary>
        /// Matches a path ending in "(created by …)", case-insensitively. IsDirectory treats such a
        /// path as a folder even when it has no entry on disk.
        /// </summary>
        public static readonly Regex SHARED_WS_PATTERN = new Regex(@"\(created by .*\)$", RegexOptions.IgnoreCase);
        private const string INI_HEADER = ".ShellClassInfo";
        private const string INI_ICON_FILE_PARAM_NAME = "IconFile"; /**In case of an icon file we can enter the full path of the file*/
        private const string INI_ICON_RESOURCE_PARAM_NAME = "IconResource"; /**In case of an icon inside an existing resource (.exe or .dll) we have to pass the path and an index*/ //eg: IconResource=%systemroot%\system32\shell32.dll,21
        
        /// <summary>
        /// CreateFile can only open a directory handle when this flag is passed, so GetFileSystemID
        /// uses it for DirectoryInfo items.
        /// </summary>
        private const uint FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
        private const string END_PAR = ")";
        private const string START_PAR = " (";
        /// <summary>
        /// Mask for SHGetSetFolderCustomSettings saying that only the icon file and index fields of
        /// the settings struct are meant.
        /// </summary>
        private const uint FCSM_ICONFILE = 0x0010;
        /// <summary>
        /// Held across the free-space check and the copy in CreateTempFileForUpload, so two
        /// concurrent callers do not both count the same free space.
        /// </summary>
        private static object m_DiskUsageLock = new object();
        /// <summary>
        /// Upper limit for the FileStream buffer in CalculateHashStr. Smaller files get a buffer of
        /// their own length.
        /// </summary>
        private const long MAX_HASHING_BUFFER = 10 * 1024 * 1024; // 10 mb buffer
        private const string TEMP_MSI_LAUNCH_FOLDER = "Downloaded Installations";


        /// <summary>
        /// SetLastError is on so that ChangeNotify(string) can read Marshal.GetLastWin32Error right
        /// after the call.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(HChangeNotifyEventID wEventId, HChangeNotifyFlags uFlags,
                                                 IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// The managed enums are marshalled as 32-bit values. GetFileSystemID passes the
        /// backup-semantics flag through the flags parameter by casting it to FileAttributes.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string fileName, [MarshalAs(UnmanagedType.U4)] FileAccess fileAccess, [MarshalAs(UnmanagedType.U4)] FileShare fileShare, IntPtr securityAttributes, [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition, [MarshalAs(UnmanagedType.U4)] FileAttributes flags, IntPtr template);
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool GetFileInformationByHandle(IntPtr hFile, out BY_HANDLE_FILE_INFORMATION lpFileInformation);
        /// <summary>
        /// Only the last-write time is passed, as a 64-bit FILETIME by reference. Passing
        /// IntPtr.Zero for the creation and access pointers leaves those two times unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Bool)]
        [DllImport("kernel32.dll", EntryPoint = "SetFileTime", SetLastError = true, ExactSpelling = true)]
        public static extern bool SetFileWriteTime (SafeFileHandle hFile, IntPtr lpCreationTimeUnused, IntPtr lpLastAccessTimeUnused, ref long lpLastWrite);
        
        /// <summary>
        /// Returns an HRESULT, where 0 means success. The struct is passed by reference and the
        /// path is marshalled as UTF-16.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern uint SHGetSetFolderCustomSettings(ref LPSHFOLDERCUSTOMSETTINGS pfcs, string pszPath,
                                                                uint dwReadWrite);

        
        [DllImport("shell32.dll", EntryPoint = "ExtractIconEx", CharSet = CharSet.Auto)]
        public static extern uint ExtractIconEx(
                string szFileName,
                int nIconIndex,
                IntPtr[] phiconLarge,
                IntPtr[] phiconSmall,
                uint nIcons);

        /// <summary>
        /// Fills LASTINPUTINFO.dwTime with the tick count of the last keyboard or mouse input.
        /// cbSize must be set first.
        /// </summary>
        [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Returns the volume-local file index on Windows, made from FileIndexHigh and
        /// FileIndexLow, or the inode elsewhere. On Windows the open is tried up to 11 times, with
        /// a 50 ms sleep after each of the first 10 failures, which is about half a second in all.
        /// The result is 0 when no handle can be opened or any exception occurs, so callers must
        /// treat 0 as "unknown" rather than as an identity.
        /// </summary>
        public static ulong GetFileSystemID(this FileSystemInfo fi)
        {
            // kernel32 exists on Windows only: elsewhere the file's inode is its file-system id.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return GetInode(fi);

            SafeFileHandle handle = null;

            ulong fileID = 0;
            int attempts = 0;
            bool keepTrying = true;
            try
            {
                while (keepTrying)
                {
                    // Directories need the backup-semantics flag to be opened. Files are opened
                    // with read, write and delete sharing, so the probe does not block other
                    // processes that hold or later open the file.
                    if (fi is DirectoryInfo)
                    {
                        handle = CreateFile(fi.FullName, FileAccess.Read,
                                            FileShare.ReadWrite,
                                            IntPtr.Zero, FileMode.Open,
                                            (FileAttributes)FILE_FLAG_BACKUP_SEMANTICS, IntPtr.Zero);
                    }
                    else
                    {
                        handle = CreateFile(fi.FullName, FileAccess.Read,
                                            FileShare.Read|FileShare.Write|FileShare.Delete,
                                            IntPtr.Zero, FileMode.Open,
                                            0, IntPtr.Zero);
                    }

                    // An invalid handle is not an exception, so failures are counted here. After
                    // the 11th failure the loop stops and handle stays invalid.
                    if (handle.IsInvalid)
                    {
                        attempts++;
                        if (attempts > 10)
                        {
                            keepTrying = false;
                        }
                        else
                        {
                            Thread.Sleep(50);
                        }
                    }
                    else
                    {
                        keepTrying = false;
                    }
                }

                if (!handle.IsInvalid)
                {
                    BY_HANDLE_FILE_INFORMATION objectFileInfo;
                    GetFileInformationByHandle(handle.DangerousGetHandle(),
                                               out objectFileInfo);
                    // Example: FileIndexHigh 0x1 and FileIndexLow 0x2 give 0x0000000100000002. The
                    // high part is shifted into the upper 32 bits and the low part is ORed in.
                    ulong high = (ulong)objectFileInfo.FileIndexHigh << 32;
                    ulong low = objectFileInfo.FileIndexLow;
                    fileID = high | low;
                }else
                {
                    // The last Win32 error is turned into an exception object only so that it can
                    // be logged. Nothing is thrown.
                    Exception e = Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
                    Log.WarnException("Got invalid handle for " + fi.FullName, e);
                }
            }
            catch (Exception ex)
            {
                Log.WarnException("Failed to get file ID from handle for " + fi.FullName, ex);
            }

            // Runs after both the success and the caught-exception paths. It also covers the case
            // where CreateFile threw before any handle was assigned.
            if (handle != null)
                handle.Dispose();

            return fileID;
        }

        // Kept apart so that Windows never loads Mono.Posix; 0 when the item can't be read, as above.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static ulong GetInode(FileSystemInfo fi)
        {
            try
            {
                // Mono.Unix reports the inode as a signed value, and it is cast to ulong so it
                // fits the return type of GetFileSystemID.
                return (ulong)Mono.Unix.UnixFileSystemInfo.GetFileSystemEntry(fi.FullName).Inode;
            }
            catch (Exception ex)
            {
                Log.WarnException("Failed to get file ID from inode for " + fi.FullName, ex);
                return 0;
            }
        }

        /// <summary>
        /// Uses fi.Name as a search pattern in the parent folder, so the match comes back with the
        /// casing stored on disk, which a case-insensitive lookup would not give. If nothing
        /// matches, indexing [0] throws, and the input FullName is returned unchanged.
        /// </summary>
        public static string GetProperCasedFullFileName(this FileInfo fi)
        {
            try
            {
                DirectoryInfo d = fi.Directory;
                string caseWiseFileName = d.GetFiles(fi.Name)[0].Name;
                return ZlpPathHelper.Combine(d.FullName, caseWiseFileName);
            }
            catch (Exception ex)
            {
                Log.WarnException("failed to get proper cased file name for " + fi.FullName, ex);
                return fi.FullName;
            }
        }

        /// <summary>
        /// Same as the FileInfo overload, but built on the ZetaLongPaths types so that paths longer
        /// than the classic limit work.
        /// </summary>
        public static string GetProperCasedFullFileName(this ZlpFileInfo fi)
        {
            try
            {
                ZlpDirectoryInfo d = fi.Directory;
                string caseWiseFileName = d.GetFiles(fi.Name)[0].Name;
                return ZlpPathHelper.Combine(d.FullName, caseWiseFileName);
            }
            catch (Exception ex)
            {
                Log.WarnException("failed to get proper cased file name for " + fi.FullName, ex);
                return fi.FullName;
            }
        }

        public static void ChangeNotify()
        {
            // Shell notices exist on Windows only; elsewhere there is no shell to tell.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            // An association-changed event with null items asks the shell to refresh icons and
            // associations in general, not for one item.
            SHChangeNotify(HChangeNotifyEventID.SHCNE_ASSOCCHANGED,
                           HChangeNotifyFlags.SHCNF_IDLIST,
                           IntPtr.Zero, IntPtr.Zero);
        }

        public static void ChangeNotify(string fullPath)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            // SHCNF_PATHW needs a pointer to a UTF-16 string, so the path is copied to unmanaged
            // memory. It is freed at the end of the method.
            IntPtr pathPtr = Marshal.StringToHGlobalUni(fullPath);
            // SHCNF_FLUSH makes the call return only after the update for this item has been
            // handled.
            SHChangeNotify(HChangeNotifyEventID.SHCNE_UPDATEITEM,
                HChangeNotifyFlags.SHCNF_PATHW | HChangeNotifyFlags.SHCNF_FLUSH,
                pathPtr, IntPtr.Zero);


            // Get the error status.

            int res = Marshal.GetLastWin32Error();

            if (res!=0)
            {
                Win32Exception win32ex=new Win32Exception(res);

                Log.Error(string.Format("Error {0} calling SHChangeNotify : {1}",
                   win32ex.NativeErrorCode,
                   win32ex.Message));
            }

            Marshal.FreeHGlobal(pathPtr);
        }

        /// <summary>
        /// Refreshes the file until the root if the file is pushed they disable
        /// </summary>
        /// <param name="path"></param>
        public static void RefreshPath(string path, string rootPath)
        {
            try
            {
                DirectoryInfo di;
                FileInfo fi=new FileInfo(path);
                if(fi.Exists)
                {
                    RefreshSinglePath(fi);
                    di = fi.Directory;
                }
                else
                {
                    // The path is not an existing file, so it is taken as a folder. If it is
                    // neither a file nor a folder, nothing is refreshed.
                    di = new DirectoryInfo(path);
                    if (!di.Exists)
                        return;
                }

                while (!di.FullName.Equals(rootPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    RefreshSinglePath(di);
                    di = di.Parent;
                }
            }
            catch { }
        }

        private static void RefreshSinglePath(FileSystemInfo fsi)
        {
            // Flipping Archive twice leaves the attributes as they were, but each assignment is a
            // real attribute write on the item.
            fsi.Attributes ^= FileAttributes.Archive;
            fsi.Attributes ^= FileAttributes.Archive;
        }

        /// <summary>
        /// checks if a file is a directory or not.
        /// if it is not a file or not a directory - assumes directory
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static bool IsDirectory(string fullPath)
        {
            if (Directory.Exists(fullPath))
                return true;

            if (File.Exists(fullPath))
                return false;

            // The path exists as neither a folder nor a file, so it is guessed from its name.
            // Example: C:\R\Notes has no extension and gives true, while a missing C:\R\a.txt
            // gives false.
            if (ZlpPathHelper.GetExtension(fullPath) == String.Empty || SHARED_WS_PATTERN.IsMatch(fullPath))
                return true;

            return false;
        }
        

        /// <summary>
        /// True only when path's parent is exactly root, compared with ordinal case-sensitive ==.
        /// Example: C:\R\room with root C:\R gives true, and C:\R\room\f.txt gives false.
        /// </summary>
        public static bool IsRoom(string path, string root)
        {
            if (ZlpPathHelper.GetDirectoryName(path) == root)
                return true;

            return false;
        }

        /// <summary>
        /// Writes the sync id into the file, then sets its last write time back to utcTime,
        /// converted to local time. A read-only file has the flag cleared for the write and set
        /// again afterwards. The path is registered with the queue both before and after
        /// WriteToFile, and CheckCreatedPath is called on each failure. Up to 5 IOExceptions are
        /// retried with a 10 ms pause between them. Any other exception ends the attempt at once. A
        /// missing file is only logged.
        /// </summary>
        public static void SetFilePrivateData(string filePath, IgnoreOnceQueue queue, DateTime utcTime, ISyncId id)
        {
            var fi = new ZlpFileInfo(filePath);

            if (!fi.Exists)
            {
                Log.Warn("Couldn't find the target file: " + filePath);
                return;    
            }

            bool success = false;
            int tryCounter = 0;
            while (!success && tryCounter < 5)
            {
                try
                {
                    // if file is set as read-only - remove attribute when writing and re-attribute after correct write time is set
                    if ((fi.Attributes & ZetaLongPaths.Native.FileAttributes.ReadOnly) == ZetaLongPaths.Native.FileAttributes.ReadOnly)
                    {
                        // XOR clears ReadOnly because the enclosing test showed it was set. The
                        // matching XOR below sets it again.
                        fi.Attributes ^= ZetaLongPaths.Native.FileAttributes.ReadOnly;
                        queue.AddCreationIgnore(filePath);
                        id.WriteToFile(fi.FullName);
                        queue.AddCreationIgnore(filePath);
                        fi.LastWriteTime = utcTime.ToLocalTime();

                        fi.Attributes ^= ZetaLongPaths.Native.FileAttributes.ReadOnly;
                    }
                    else
                    {
                        queue.AddCreationIgnore(filePath);
                        id.WriteToFile(fi.FullName);
                        queue.AddCreationIgnore(filePath);

                        fi.LastWriteTime = utcTime.ToLocalTime();
                    }
                    success = true;
                }
                catch (IOException ex)
                {
                    queue.CheckCreatedPath(filePath);

                    tryCounter++;
                    Log.ErrorException("Failed " + tryCounter + " attempts to set last write time for " + filePath, ex);

                    Thread.Sleep(10);
                }
                catch (Exception ex)
                {
                    queue.CheckCreatedPath(filePath);
                    Log.ErrorException("Failed to set last write time for " + filePath, ex);
                    break;
                }
            }
        }

        /// <summary>
        /// Same write-then-restore-time sequence as SetFilePrivateData, with the same 5 retries on
        /// IOException, but without any queue bookkeeping.
        /// </summary>
        public static void SimpleSetFilePrivateData(string filePath, DateTime utcTime, ISyncId id)
        {
            var fi = new ZlpFileInfo(filePath);

            if (!fi.Exists)
            {
                Log.Warn("Couldn't find the target file: " + filePath);
                return;
            }

            bool success = false;
            int tryCounter = 0;
            while (!success && tryCounter < 5)
            {
                try
                {
                    // if file is set as read-only - remove attribute when writing and re-attribute after correct write time is set
                    if ((fi.Attributes & ZetaLongPaths.Native.FileAttributes.ReadOnly) == ZetaLongPaths.Native.FileAttributes.ReadOnly)
                    {
                        fi.Attributes ^= ZetaLongPaths.Native.FileAttributes.ReadOnly;
                        id.WriteToFile(fi.FullName);
                        fi.LastWriteTime = utcTime.ToLocalTime();
                        fi.Attributes ^= ZetaLongPaths.Native.FileAttributes.ReadOnly;
                    }
                    else
                    {
                        id.WriteToFile(fi.FullName);
                        fi.LastWriteTime = utcTime.ToLocalTime();
                    }
                    success = true;
                }
                catch (IOException ex)
                {
                    tryCounter++;
                    Log.ErrorException("Failed " + tryCounter + " attempts to set last write time for " + filePath, ex);
                    Thread.Sleep(10);
                }
                catch (Exception ex)
                {
                    Log.ErrorException("Failed to set last write time for " + filePath, ex);
                    break;
                }
            }
        }

        /// <summary>
        /// Depth-first: every file and subfolder gets the two deny-write rules before the folder
        /// itself does. A Deny entry takes precedence over Allow entries for the same right, so the
        /// current user and Users lose write access across the whole tree.
        /// </summary>
        public static void RevokeDirPermissions(DirectoryInfo dirInfo)
        {
            foreach (var fsi in dirInfo.GetFileSystemInfos())
            {
                if (fsi is DirectoryInfo)
                {
                    FileSysUtils.RevokeDirPermissions(fsi as DirectoryInfo);
                }
                else
                {
                    var fi = fsi as FileInfo;
                    var fiSecurity = fi.GetAccessControl();
                    fiSecurity.AddAccessRule(user_rule);
                    fiSecurity.AddAccessRule(users_rule);
                    fi.SetAccessControl(fiSecurity);
                }
            }

            var ds = dirInfo.GetAccessControl();
            ds.AddAccessRule(user_rule);
            ds.AddAccessRule(users_rule);
            dirInfo.SetAccessControl(ds);
        }

        /// <summary>
        /// Reverse of RevokeDirPermissions: the folder's rules are removed first, then each
        /// child's, recursively. Removing a rule that is not present leaves that item as it is.
        /// </summary>
        public static void AddDirPermissions(DirectoryInfo dirInfo)
        {
            var ds = dirInfo.GetAccessControl();
            ds.RemoveAccessRule(user_rule);
            ds.RemoveAccessRule(users_rule);
            dirInfo.SetAccessControl(ds);

            foreach (var fsi in dirInfo.GetFileSystemInfos())
            {
                if (fsi is DirectoryInfo)
                {
                    FileSysUtils.AddDirPermissions(fsi as DirectoryInfo);
                }
                else
                {
                    var fi = fsi as FileInfo;
                    var fiSecurity = fi.GetAccessControl();
                    fiSecurity.RemoveAccessRule(user_rule);
                    fiSecurity.RemoveAccessRule(users_rule);
                    fi.SetAccessControl(fiSecurity);
                }
            }
        }

        /// <summary>
        /// Splits a trailing " (n)" counter off a name. Example: "Report (3)" ends with ")", " ("
        /// is found at index 6, the digits run from index 8 for 1 character, so the method returns
        /// 3 and "Report". When there is no suffix, or the text in parentheses is not an Int32, the
        /// result is false with value 0 and the path unchanged. A suffix at index 0 is not
        /// accepted, and "a (3).txt" is not parsed because it does not end with ")".
        /// </summary>
        public static bool ParseEnumeration(string enumeratedPath, out int enumerationValue, out string originalPath)
        {
            if (enumeratedPath.EndsWith(END_PAR))
            {
                int parLocation = enumeratedPath.LastIndexOf(START_PAR);
                if (parLocation > 0)
                {
                    parLocation += START_PAR.Length;
                    string enumStr = enumeratedPath.Substring(parLocation, enumeratedPath.Length - END_PAR.Length - parLocation);
                    int num;
                    if (Int32.TryParse(enumStr, out num))
                    {
                        enumerationValue = num;
                        originalPath = enumeratedPath.Substring(0, parLocation - START_PAR.Length);
                        return true;
                    }
                }
            }

            enumerationValue = 0;
            originalPath = enumeratedPath;
            return false;
        }

        /// <summary>
        /// Gives the next counter: "Report" becomes "Report (1)" and "Report (3)" becomes "Report
        /// (4)". The boolean from ParseEnumeration is not needed, because on failure the value is 0
        /// and the path is whole.
        /// </summary>
        public static string EnumeratePath(string path)
        {
            int enumerationValue;
            string originalPath;
            ParseEnumeration(path, out enumerationValue, out originalPath);
            enumerationValue++;
            return originalPath + START_PAR + enumerationValue + END_PAR;
        }

        /// <summary>
        /// Does nothing unless both the folder and its desktop.ini exist. Otherwise it points the
        /// folder icon at the nonexistent icon file, sets the System and Archive attributes on the
        /// folder, and deletes desktop.ini. Any failure is logged as a warning.
        /// </summary>
        public static void RemoveFolderIcon(string folderPath)
        {
            if (!Directory.Exists(folderPath))
                return;

            string desktopIniPath = ZlpPathHelper.Combine(folderPath, DESKTOP_INI);

            if (!File.Exists(desktopIniPath))
                return;

            try
            {
                ModifyFolderIcon(folderPath, NONEXISTENT_ICON_FILE);

                //Restore folder attributes
                var dirInfo = new DirectoryInfo(folderPath);
                dirInfo.Attributes = dirInfo.Attributes | FileAttributes.System;
                dirInfo.Attributes = dirInfo.Attributes | FileAttributes.Archive;
                File.Delete(desktopIniPath);
                Log.Debug("Delete [" + desktopIniPath + "] file");
            }
            catch (Exception ex)
            {
                Log.WarnException("Unable to delete " + desktopIniPath, ex);
            }
        }

        /// <summary>
        /// Removes desktop.ini only when its icon path starts with the session's install location,
        /// so icons that point elsewhere are left alone. A path whose file name is not desktop.ini,
        /// a missing folder or an unreadable icon value ends the method early.
        /// </summary>
        public static void TentativeRemoveDesktopIni(string iniPath)
        {
            if (!String.Equals(ZlpPathHelper.GetFileName(iniPath), DESKTOP_INI, StringComparison.InvariantCultureIgnoreCase))
            {
                Log.Warn("Not desktop.ini path: " + iniPath);
                return;
            }

            try
            {
                var dirInfo = new DirectoryInfo(ZlpPathHelper.GetDirectoryName(iniPath));
                var desktopInfo = new FileInfo(iniPath);

                if (!dirInfo.Exists)
                {
                    return;
                }

                int index;
                string iconPath = GetFolderIcon(dirInfo.FullName, out index);

                if (String.IsNullOrEmpty(iconPath))
                {
                    Log.Warn("Could not read icon file name value from " + iniPath);
                    return;
                }

                if (!iconPath.StartsWith(Sessions.Instance.InstallLocation, StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }

                ModifyFolderIcon(dirInfo.FullName, NONEXISTENT_ICON_FILE);
                // Delete throws on a read-only file, so the attributes are reset to Normal first.
                desktopInfo.Attributes = FileAttributes.Normal;
                desktopInfo.Delete();
                Log.Debug(string.Format("Deleting desktop.ini for {0} old values icon to {1}", iniPath, iconPath));
            }
            catch (Exception ex)
            {
                Log.ErrorException(string.Format("Failed to remove {0} desktop.ini", iniPath), ex);
            }
        }

        public static void SetAttributesNormalRecursive(string dir)
        {
            SetAttributesNormalRecursive(new ZlpDirectoryInfo(dir));
        }

        /// <summary>
        /// Depth-first: subfolders, then files, then the folder itself all end with only the Normal
        /// attribute, which clears ReadOnly, Hidden and System along the way.
        /// </summary>
        public static void SetAttributesNormalRecursive(ZlpDirectoryInfo dir)
        {
            foreach (var d in dir.GetDirectories())
            {
                SetAttributesNormalRecursive(d);
            }

            foreach (var f in dir.GetFiles())
            {
                f.Attributes = ZetaLongPaths.Native.FileAttributes.Normal;
            }

            dir.Attributes = ZetaLongPaths.Native.FileAttributes.Normal;
        }

        /// <summary>
        /// returns the temp downloaded installation path.
        /// if fileNameToClear is specified, downloaded installations containing the file name will be deleted.
        /// </summary>
        /// <param name="fileNameToClear"> </param>
        /// <returns></returns>
        public static string GetDownloadedInstallationTempPath(string fileNameToClear = null)
        {
            string localAppDataPath = ZlpPathHelper.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), TEMP_MSI_LAUNCH_FOLDER);
            if (!Directory.Exists(localAppDataPath))
            {
                try
                {
                    Directory.CreateDirectory(localAppDataPath); //this will fail if we don't have permissions
                }
                catch { }
            }

            if (!Directory.Exists(localAppDataPath)) //if it still doesn't exist (before creation, or after a creation that failed)
            {
                return String.Empty;
            }

            if (!string.IsNullOrEmpty(fileNameToClear))
            {
                ClearOldDownloadedInstallationTempPath(localAppDataPath, fileNameToClear);
            }

            var newGuid = Guid.NewGuid().ToString("B").ToUpper();

            string fullTempInstallationPath = ZlpPathHelper.Combine(localAppDataPath, newGuid);
            try
            {
                Directory.CreateDirectory(fullTempInstallationPath); //this will fail if we don't have permissions
            }
            catch { }

            if (!Directory.Exists(fullTempInstallationPath))
            {
                return String.Empty;
            }

            return fullTempInstallationPath;
        }

        /// <summary>
        /// Looks for files with the given name anywhere below the base folder. Only those exactly
        /// one level down, as base\{guid}\name, are deleted together with their folder. The
        /// folder's Delete is not recursive, so it fails silently if anything else remains in it.
        /// The base path is compared as a string with Parent.FullName, so both must be written the
        /// same way.
        /// </summary>
        private static void ClearOldDownloadedInstallationTempPath(string downloadedInstallationDir, string fileNameToClear)
        {
            var downloadedInstallationDi = new DirectoryInfo(downloadedInstallationDir);

            if (!downloadedInstallationDi.Exists)
                return;

            try
            {
                foreach (var installationFi in downloadedInstallationDi.GetFiles(fileNameToClear, SearchOption.AllDirectories))
                {
                    DirectoryInfo installationFileDirectory = null;
                    try
                    {
                        installationFileDirectory = installationFi.Directory;
                    }
                    catch
                    {
                    }

                    if (installationFileDirectory != null)
                    {
                        string installationFileParentDirectory = installationFileDirectory.Parent.FullName;
                        // Keeps deletion to direct child folders. A match found deeper down is
                        // skipped.
                        if (String.Equals(downloadedInstallationDir, installationFileParentDirectory, StringComparison.InvariantCultureIgnoreCase))
                        {
                            try
                            {
                                installationFi.Delete();
                                installationFileDirectory.Delete();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.DebugException("Failed Clearing Old Downloaded Installation Temp Path", ex);
            }
        }

        public static bool IsExtMsi(string filename)
        {
            string ext = ZlpPathHelper.GetExtension(filename);
            return String.Equals(ext, ".msi", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates or truncates the file and writes only the two-byte UTF-16 little-endian byte
        /// order mark. SetFolderIcon calls this before ModifyFolderIcon, so desktop.ini already
        /// exists as an empty UTF-16 file when the shell writes its settings.
        /// </summary>
        private static void CreateEmptyUnicodeFile(FileInfo desktopIniFi)
        {
            using (FileStream fs = desktopIniFi.Create())
            {
                //Set byte order mark
                var encoding = new UnicodeEncoding(false, true, true);//No endianness and set the BOM to true;
                fs.Write(encoding.GetPreamble(), 0, 2);
                fs.Close();
            }
        }

        /// <summary>
        /// Sets the folder's icon through the shell and returns its HRESULT, 0 on success. dwSize
        /// must hold the struct size, and only the icon fields are marked valid with index 0.
        /// FCS_FORCEWRITE makes the shell write the settings.
        /// </summary>
        private static uint ModifyFolderIcon(string targetPath, string iconPath)
        {
            // Folder custom settings are a Windows shell feature: elsewhere E_NOTIMPL.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return 0x80004001;

            var fcs = new LPSHFOLDERCUSTOMSETTINGS();
            fcs.dwSize = (uint)Marshal.SizeOf(typeof(LPSHFOLDERCUSTOMSETTINGS));
            fcs.dwMask = FCSM_ICONFILE;
            fcs.pszIconFile = iconPath;
            fcs.iIconIndex = 0;
            const uint FCS_FORCEWRITE = 2;

            uint hr = SHGetSetFolderCustomSettings(ref fcs, targetPath, FCS_FORCEWRITE);
            return hr;
        }


        /// <summary>
        /// Gets the current ioc of the folder
        /// </summary>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        public static string GetFolderIcon(string targetPath, out int index)
        {
            string returnValue = String.Empty;
            index = 0;
            try
            {
                string desktopIniPath = ZlpPathHelper.Combine(targetPath, DESKTOP_INI);
                var desktopInfo = new FileInfo(desktopIniPath);
                if (desktopInfo.Exists)
                {
                    var iniFile = new IniFile(desktopIniPath);
                    returnValue = iniFile.ReadValue(INI_HEADER, INI_ICON_FILE_PARAM_NAME);

                    if (String.IsNullOrEmpty(returnValue))
                    {
                        var iconResourceValue = iniFile.ReadValue(INI_HEADER, INI_ICON_RESOURCE_PARAM_NAME);
                        int commaIndex = iconResourceValue.IndexOf(',');
                        if (commaIndex == -1)
                        {
                            Log.Error("Comma index not found for folder " + targetPath);
                            return returnValue;
                        }
                        returnValue = iconResourceValue.Substring(0, commaIndex);
                        index = Convert.ToInt32(iconResourceValue.Substring(commaIndex + 1, iconResourceValue.Length - commaIndex - 1));
                    }
                }
            }
            catch
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Leaves the folder alone when its current icon already equals iconPath, ignoring case.
        /// Otherwise it deletes any old desktop.ini, creates a fresh empty UTF-16 one and lets
        /// ModifyFolderIcon fill it in. A missing folder or icon, a nonzero HRESULT and any
        /// exception are logged and not thrown.
        /// </summary>
        public static void SetFolderIcon(string folderPath, string iconPath)
        {
            if (!Directory.Exists(folderPath))
            {
                Log.Warn("Directory doesn't exist " + folderPath);
                return;
            }

            if (!File.Exists(iconPath))
            {
                Log.Error("Icon doesn't exist " + iconPath);
                return;
            }


            try
            {
                string desktopIniPath = ZlpPathHelper.Combine(folderPath, DESKTOP_INI);
                var desktopInfo = new FileInfo(desktopIniPath);
                if (desktopInfo.Exists)
                {
                    int index;
                    string existing = GetFolderIcon(folderPath, out index);
                    if (string.Equals(existing, iconPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return;
                    }
                    desktopInfo.Delete(); //if we don't delete it, couuld fail the change
                }

                CreateEmptyUnicodeFile(desktopInfo);

                uint hr = ModifyFolderIcon(folderPath, iconPath);

                if (hr == 0)
                {
                    Log.Debug(string.Format("Succeeded to create desktop.ini for {0} icon to {1}", folderPath, iconPath));
                }
                else
                {
                    Log.Error(string.Format("Failed to change {0} icon to {1}, Error code = {2}",
                                            folderPath, iconPath, hr.ToString()));
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException(string.Format("Failed to change {0} icon to {1}", folderPath, iconPath), ex);
            }
        }

        public static void CreateShortcut(string targetPath, string iconPath, string shortcutPath)
        {
            try
            {
                var unicoder = new UnicodeEncoding();

                using (var sw = new StreamWriter(shortcutPath, false, unicoder))
                {
                    sw.WriteLine("[InternetShortcut]");
                    sw.WriteLine("URL=file:///" + targetPath);
                    sw.WriteLine("IconIndex=0");
                    sw.WriteLine("IconFile=" + iconPath);
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("Failed creating shortcut: targetPath = " + targetPath +
                                      "; iconPath = " + iconPath +
                                      "; shortcutPath = " + shortcutPath, ex);
            }
        }

        /// <summary>
        /// checks if file is locked - for edit mode
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsFileLockedForEdit(string filePath)
        {
            var fileInfo = new FileInfo(filePath);

            if (!fileInfo.Exists)
            {
                Log.Warn(filePath + " could not be found");
                return false;
            }

            try
            {
                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    using (fileInfo.OpenRead())
                    {
                        return false;
                    }
                }
                else
                {
                    using (fileInfo.OpenWrite())
                    {
                        return false;
                    }
                }
            }
            catch (IOException)
            {
                return true;
            }
            catch (Exception ex)
            {
                Log.ErrorException("Failed to open file that probably isn't locked: " + filePath, ex);
                return true;
            }
        }

        /// <summary>
        /// True when path is folderPath itself or lies beneath it; a sibling whose name only
        /// begins the same, e.g. "C:\AB\x" for "C:\A", does not match.
        /// </summary>
        public static bool IsSameOrUnder(string path, string folderPath, StringComparison comparison)
        {
            // The trim-then-append makes folderPath end in exactly one separator. Example: for
            // "C:\A\" the prefix is "C:\A\", so "C:\A\x" matches and "C:\AB\x" does not. Only
            // Path.DirectorySeparatorChar is considered.
            return string.Equals(path, folderPath, comparison) ||
                path.StartsWith(folderPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, comparison);
        }

        /// <summary>
        /// extracts the relative path from the local full path according to the engine's root path
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="rootPath"></param>
        /// <returns></returns>
        public static string ExtractRelativePath(string localPath, string rootPath)
        {
            string relative = String.Empty;

            while (!String.Equals(ZlpPathHelper.GetDirectoryName(localPath), rootPath, StringComparison.InvariantCultureIgnoreCase))
            {
                relative = "/" + ZlpPathHelper.GetFileName(localPath) + relative;
                localPath = ZlpPathHelper.GetDirectoryName(localPath);
            }

            relative = relative.Trim(new[] { '/' });

            return relative;
        }

        /// <summary>
        /// Extracts the room path from a fulll path
        /// </summary>
        /// <param name="fullPath"></param>
        /// <param name="rootPath"> </param>
        /// <returns>Oomers: full path did not exist during event sometimes, if no path exists, use IsDirectory(fullPath) to check for directory</returns>
        public static string ExtractRoomName(string fullPath, string rootPath)
        {
            // if root, and exists - fall out
            if (String.Equals(ZlpPathHelper.GetDirectoryName(fullPath), rootPath, StringComparison.InvariantCultureIgnoreCase) && IsDirectory(fullPath))
                return ZlpPathHelper.GetFileName(fullPath);

            int startIndex = rootPath.Length + 1;
            int length = fullPath.IndexOf(ZlpPathHelper.DirectorySeparatorChar, startIndex) - startIndex;
            if (length < 1)
            {
                return null;
            }

            return fullPath.Substring(startIndex, length);
        }

        /// <summary>
        /// Checks against the file-name set, which includes the directory separators, so any string
        /// containing a separator returns false.
        /// </summary>
        public static bool HasValidPathChars(string path)
        {
            return path.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
        }

        /// <summary>
        /// Returns the time in seconds from the last input event (mouse or keyboard)
        /// </summary>
        /// <returns></returns>
        public static uint GetIdleSeconds()
        {
            uint ticksPerMinute = (uint) Environment.TickCount;
            uint envidleTicks = 0;
            uint idleSeconds = 0;
        
            // user32 exists on Windows only: elsewhere the result is the same as a failed call.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return 0;

            var lastInputInfo = new LASTINPUTINFO
                {
                    cbSize = (uint) Marshal.SizeOf(typeof (LASTINPUTINFO)),
                    dwTime = 0
                };
            
            if (GetLastInputInfo(ref lastInputInfo))
            {
                // lastInputTicks in milliseconds;
                envidleTicks = lastInputInfo.dwTime;
                idleSeconds = ticksPerMinute - envidleTicks;
            }

            return idleSeconds / 1000;
        }

        private static byte[] CalculateHash(byte[] input)
        {
            using (Stream byteStream = new MemoryStream(input))
            {
                return CalculateHash(byteStream);
            }
        }
        /// <summary>
        /// Hashes the rest of the stream with MD5, or with SHA-256 when creating MD5 throws
        /// TargetInvocationException. The two give 16- and 32-byte results, so hashes made on
        /// different machines are comparable only when both used the same algorithm.
        /// </summary>
        private static byte[] CalculateHash(Stream input)
        {
            byte[] hash = null;
            try
            {
                using (var cryptoServiceProvider = MD5.Create())
                {
                    hash = cryptoServiceProvider.ComputeHash(input);
                }
            }
            catch (TargetInvocationException ex) // the machine has FIPS enabled.. we then need to use this SHA crypto instead of MD5
            {
                Log.WarnException("try to create FIPS complaint Crypto Service Provider", ex);
                using (var cryptoServiceProvider = new SHA256CryptoServiceProvider())
                {
                    hash = cryptoServiceProvider.ComputeHash(input);
                }
            }
            return hash;
        }

        /// <summary>
        /// Compares with the case lowered, so ".DOCX" matches. The list holds the three binary and
        /// three x-suffixed formats only.
        /// </summary>
        public static bool IsOfficeFile(string extension)
        {
            extension = extension.ToLowerInvariant();
            return extension == ".doc" ||
                   extension == ".docx" ||
                   extension == ".ppt" ||
                   extension == ".pptx" ||
                   extension == ".xls" ||
                   extension == ".xlsx";
        }

        public static string CalculateHashStr(string filePath)
        {
            return CalculateHashStr(filePath, ZlpPathHelper.GetExtension(filePath));
        }

        /// <summary>
        /// For the listed office extensions it first tries the hash of the protected content
        /// stream. Only a null result falls through to hashing the whole file, while an empty
        /// string from a failed attempt is returned as is. A missing file gives null, and any other
        /// failure gives an empty string. The hash is returned as Base64, 24 characters for MD5.
        /// </summary>
        public static string CalculateHashStr(string filePath, string extension)
        {
            try
            {
                if (IsOfficeFile(extension))
                {
                    string encryptedDataHash = CalculateEncryptedDataHash(filePath, extension);
                    if (encryptedDataHash != null)
                        return encryptedDataHash;
                }

            	Log.Debug("starting to calculate hash for " + filePath);
                var zlpFi = new ZlpFileInfo(filePath);

                if (!zlpFi.Exists)
                    return null;

                // Buffer equals the file length, capped at MAX_HASHING_BUFFER and at least 1,
                // because FileStream rejects a size of 0. Example: a 3072-byte file gets a
                // 3072-byte buffer, and a 50 MB file gets 10 MB.
                long bufferSize = zlpFi.Length < MAX_HASHING_BUFFER ? Math.Max(1L, (long)zlpFi.Length) : MAX_HASHING_BUFFER;
                // Mono's FileStream doesn't take the handle over, so the handle is disposed here too.
                using (var handle = zlpFi.CreateHandle(ZetaLongPaths.Native.CreationDisposition.OpenExisting, ZetaLongPaths.Native.FileAccess.GenericRead, ZetaLongPaths.Native.FileShare.Read))
                using (var bufferedStream = 
                    new BufferedStream(
                        new FileStream(handle,FileAccess.Read, (int)bufferSize)))
                {
                    string hashStr = Convert.ToBase64String(CalculateHash(bufferedStream));
                    Log.Debug(string.Format("Hash for {0} is: {1}", filePath, hashStr));
                    return hashStr;
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("Failed to calculate hash for " + filePath, ex);
                return String.Empty;
            }
        }

        /// <summary>
        /// Opens the file as an OLE compound file and hashes only the named protected stream inside
        /// it. Extensions ending in "x" use EncryptedPackage, and others use the older stream name.
        /// null means the file is not a compound file or has no such stream, which lets
        /// CalculateHashStr fall back to a whole-file hash. An empty string means another failure.
        /// </summary>
        public static string CalculateEncryptedDataHash(string rmsFilePath, string extension)
        {
            try
            {
                Log.Debug("opening compound file: {0}, with extension: {1}", rmsFilePath, extension);
                string rmsFileDataStreamName = null;

                if (extension.ToLowerInvariant().EndsWith("x", StringComparison.InvariantCultureIgnoreCase))
                {
                    rmsFileDataStreamName = "EncryptedPackage";
                }
                else
                {
                    rmsFileDataStreamName = "\tDRMContent";
                }

                // The FileStream is handed straight to RootStorage.Open. The using on the storage
                // is what ends the file's use here.
                using (var cf = RootStorage.Open(new FileStream(rmsFilePath, FileMode.Open, FileAccess.Read, FileShare.Read), StorageModeFlags.None))
                {
                    CfbStream dataStream;
                    if (!cf.TryOpenStream(rmsFileDataStreamName, out dataStream))
                    {
                        Log.Debug("Not an rms file");
                        return null;
                    }
                    using (dataStream)
                    {
                        return Convert.ToBase64String(CalculateHash(dataStream));
                    }
                }
            }
            // OpenMcdf 3 reports a file shorter than the compound-file header as EndOfStream.
            catch (Exception ex) when (ex is FileFormatException || ex is EndOfStreamException)
            {
                Log.Debug("Not an OLE file");
                return null;
            }
            catch (Exception ex)
            {
                Log.ErrorException("Failed to calculate hash for compound file", ex);
                return String.Empty;
            }
        }

        /// <summary>
        /// Copies the file to upload to a temporary file when there is enough free disk space
        /// </summary>
        /// <param name="uploadFile"></param>
        /// <returns></returns>
        public static string CreateTempFileForUpload(FileInfo uploadFile)
        {
            string returnVal = uploadFile.FullName;
            
            // This is a workaround for SharpBox. It requires a FileInfo instance for the upload (otherwise it will crash)
            // hence it's necessary to copy the file to upload and provide that one as the upload FileInfo
            // SharpBox also requires permitted file length to be the same as free disk space for upload
            // (hence only copying file if it's smaller than 1/2 of the free space)
            lock (m_DiskUsageLock)
            {
                var driveInfo = new DriveInfo(uploadFile.FullName[0].ToString());

                if (driveInfo.AvailableFreeSpace > uploadFile.Length * 2)
                {
                    string tempFolderName = SysFolders.DALMEDEX_TMP_FOLDER_NAME;
                    if (!Directory.Exists(tempFolderName))
                    {
                        Directory.CreateDirectory(tempFolderName);
                    }

                    returnVal = ZlpPathHelper.Combine(tempFolderName, ZlpPathHelper.GetRandomFileName());
                    Log.Debug(string.Format("Attempting to copy {0} to {1} before upload", uploadFile.FullName,
                                               returnVal));
                    File.Copy(uploadFile.FullName, returnVal, true);
                    Log.Debug(string.Format("Finished copying {0} to {1} before upload", uploadFile.FullName,
                                               returnVal));
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Decompresses in 1 KB chunks into a memory stream, then copies exactly Position bytes out
        /// into an array of that size.
        /// </summary>
        public static byte[] GUnzip(byte[] zippedBytes)
        {
            byte[] returnBuffer;
            using (var zippedStream = new MemoryStream(zippedBytes))
            using (var exampleUnzippedStream = new MemoryStream())
            using (var zippedInputStream = new GZipInputStream(zippedStream))
            {
                var buffer = new byte[1024];
                var bytesRead = zippedInputStream.Read(buffer, 0, buffer.Length);
                while (bytesRead > 0)
                {
                    exampleUnzippedStream.Write(buffer, 0, bytesRead);
                    bytesRead = zippedInputStream.Read(buffer, 0, buffer.Length);
                }
                // Set before the using block ends, so disposing the gzip stream does not also
                // close zippedStream. That stream is disposed by its own using anyway.
                zippedInputStream.IsStreamOwner = false;
                returnBuffer = new byte[exampleUnzippedStream.Position];
                exampleUnzippedStream.Position = 0;
                exampleUnzippedStream.Read(returnBuffer, 0, returnBuffer.Length);
            }
            return returnBuffer;
        }

        /// <summary>
        /// Disposing the gzip stream writes the gzip trailer. IsStreamOwner is set to false first,
        /// so outputStream stays open and its Position then holds the full compressed length to
        /// copy out.
        /// </summary>
        public static byte[] GZip(byte[] sampleData)
        {
            byte[] compressedBytes;
            using (var outputStream = new MemoryStream())
            {
                using (var zipStream = new GZipOutputStream(outputStream))
                {
                    zipStream.Write(sampleData, 0, sampleData.Length);
                    zipStream.Flush();
                    zipStream.IsStreamOwner = false;
                }

                long compressedSize = outputStream.Position;
                outputStream.Position = 0;
                compressedBytes = new byte[compressedSize];
                outputStream.Read(compressedBytes, 0, (int) compressedSize);
            }

            return compressedBytes;
        }

        /// <summary>
        /// Field order and types must match the Win32 struct for GetFileInformationByHandle. Only
        /// FileIndexHigh and FileIndexLow are read.
        /// </summary>
        private struct BY_HANDLE_FILE_INFORMATION
        {
            public uint FileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
            public uint VolumeSerialNumber;
            public uint FileSizeHigh;
            public uint FileSizeLow;
            public uint NumberOfLinks;
            public uint FileIndexHigh;
            public uint FileIndexLow;
        };

        /// <summary>
        /// Shell change-event codes for SHChangeNotify. ChangeNotify uses SHCNE_ASSOCCHANGED and
        /// SHCNE_UPDATEITEM.
        /// </summary>
        [Flags]
        public enum HChangeNotifyEventID : int
        {
            SHCNE_ALLEVENTS = 0x7FFFFFFF,
            SHCNE_ASSOCCHANGED = 0x08000000,
            SHCNE_ATTRIBUTES = 0x00000800,
            SHCNE_CREATE = 0x00000002,
            SHCNE_DELETE = 0x00000004,
            SHCNE_DRIVEADD = 0x00000100,
            SHCNE_DRIVEADDGUI = 0x00010000,
            SHCNE_DRIVEREMOVED = 0x00000080,
            SHCNE_EXTENDED_EVENT = 0x04000000,
            SHCNE_FREESPACE = 0x00040000,
            SHCNE_MEDIAINSERTED = 0x00000020,
            SHCNE_MEDIAREMOVED = 0x00000040,
            SHCNE_MKDIR = 0x00000008,
            SHCNE_NETSHARE = 0x00000200,
            SHCNE_NETUNSHARE = 0x00000400,
            SHCNE_RENAMEFOLDER = 0x00020000,
            SHCNE_RENAMEITEM = 0x00000001,
            SHCNE_RMDIR = 0x00000010,
            SHCNE_SERVERDISCONNECT = 0x00004000,
            SHCNE_UPDATEDIR = 0x00001000,
            SHCNE_UPDATEIMAGE = 0x00008000,
            SHCNE_UPDATEITEM = 0x00002000,

        }

        /// <summary>
        /// The low bits give the item type, where IDLIST is 0 and PATHW means UTF-16 path pointers.
        /// FLUSH and FLUSHNOWAIT choose whether the call waits.
        /// </summary>
        [Flags]
        public enum HChangeNotifyFlags : int
        {
            SHCNF_DWORD = 0x0003,
            SHCNF_IDLIST = 0x0000,
            SHCNF_PATHA = 0x0001,
            SHCNF_PATHW = 0x0005,
            SHCNF_PRINTERA = 0x0002,
            SHCNF_PRINTERW = 0x0006,
            SHCNF_FLUSH = 0x1000,
            SHCNF_FLUSHNOWAIT = 0x2000,
        }

        /// <summary>
        /// Sequential Unicode layout matching the shell folder-settings struct, so the field order
        /// must not change. ModifyFolderIcon sets only dwSize, dwMask, pszIconFile and iIconIndex.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct LPSHFOLDERCUSTOMSETTINGS
        {
            public UInt32 dwSize;
            public UInt32 dwMask;
            public IntPtr pvid;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszWebViewTemplate;

            public UInt32 cchWebViewTemplate;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszWebViewTemplateVersion;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszInfoTip;

            public UInt32 cchInfoTip;
            public IntPtr pclsid;
            public UInt32 dwFlags;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszIconFile;

            public UInt32 cchIconFile;
            public Int32  iIconIndex;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszLogo;

            public UInt32 cchLogo;
        }

        /// <summary>
        /// Two 32-bit fields. cbSize must hold the struct size before GetLastInputInfo is called,
        /// and dwTime receives the tick of the last input.
        /// </summary>
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dwTime;
        }

    }
}
