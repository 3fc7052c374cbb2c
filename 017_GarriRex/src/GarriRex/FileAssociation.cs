/*
 * Launches files through Windows file-type registrations and reads or edits the per-user default
 * program for an extension. OpenFileWithProgramId is the launch entry point. It checks that the
 * ProgID exists under HKEY_CLASSES_ROOT. For "Applications\" ProgIDs it takes the registered open
 * (or edit) command, puts the file path in place of the last %1, splits the command and starts it;
 * other ProgIDs go through ShellExecuteEx with the ProgID as class. Win7EditUserChoice runs
 * AddRegistryPermissions before writing ProgId under the UserChoice key, while IsAssociated and
 * GetCurrentDefaultProgramID read that same key built from USER_CHOICE_FORMAT. The type keeps no
 * state, and every method is static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;


using System.Security.AccessControl;
using System.Security.Principal;
using static DalmeDex.Engine.ServerInterop.Logger;




namespace GarriRex
{
    /// <summary>
    /// Has no instance members; its static helpers are called through the type name, and the
    /// protected members are reachable from derived classes.
    /// </summary>
    public abstract class FileAssociation
    {
        protected const string PROG_ID_VALUE_NAME = "ProgId";

        /// <summary>
        /// The extension fills {0} as passed, e.g. ".txt" gives
        /// Software\...\FileExts\.txt\UserChoice; every use of this format opens it under
        /// HKEY_CURRENT_USER.
        /// </summary>
        public const string USER_CHOICE_FORMAT = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\{0}\UserChoice";
     
        public static void OpenFileWithProgramId(string programId, string filePath, bool openWithFallback)
        {
            try
            {
                // A missing ProgID throws here, so it takes the same catch path as a failed launch
                // and can reach the fallback dialog.
                if (!ProgramIDExists(programId))
                    throw new Exception("Progid doesn't exist");

                if (programId.StartsWith("Applications\\"))
                {
                    OpenFileWithNonRegisteredProgramId(programId, filePath);
                }
                else
                {
                    OpenFileWithRegisteredProgramId(programId, filePath);
                }
            }
            catch (Exception e)
            {
                // No exception leaves this method; a failure shows only in the log and, when
                // requested, in the Open With dialog.
                Log.ErrorException(String.Format("Failed launching program id {0}", programId), e);
                
                if(openWithFallback)
                    ShowOpenWithDialog(filePath);
            }
        }

        public static void Win7EditUserChoice(string extension, string programID)
        {
           
            string regPath = string.Format(USER_CHOICE_FORMAT, extension);

            // This must run before the writable open below: a missing key is created here, and an
            // existing one gets a full-control rule and the current user as owner.
            AddRegistryPermissions(regPath);

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(regPath, true))
            {
                // The key is still null if it could not be created or opened; the method then logs
                // and returns without writing.
                if (key == null)
                {
                    Log.Warn("Couldn't open user choice for extension {0}", extension);
                    return;
                }

                key.SetValue(PROG_ID_VALUE_NAME, programID);
                Log.Debug("{0} was written to the key \"{1}\" for the userchoice of {2}", programID, PROG_ID_VALUE_NAME, extension);
            }
        }


        // open file that is not registered in the system (no progid), but is found in the app paths section of the registry (uninstallable software)
        private static void OpenFileWithNonRegisteredProgramId(string programId, string filePath)
        {
            // The file path replaces the last %1, e.g. "C:\app.exe" "%1" becomes "C:\app.exe"
            // "C:\doc.txt"; the result is null when neither the open verb nor the edit verb has a
            // command.
            string commandLine = ProgramIDToCommandLine(programId, filePath);
            if (String.IsNullOrEmpty(commandLine))
                throw new Exception("Can't get command line from progid " + programId);

            string fileName;
            string arguments;
            SplitCommandLine(commandLine, out fileName, out arguments);
            // Environment variables in the executable path, such as %SystemRoot%, are expanded;
            // the arguments are passed unchanged.
            Process.Start(new ProcessStartInfo { FileName = Environment.ExpandEnvironmentVariables(fileName), Arguments = arguments });

        }

        // split a command line into the executable and its arguments
        private static void SplitCommandLine(string commandLine, out string fileName, out string arguments)
        {
            commandLine = commandLine.Trim();
            bool quoted = commandLine.StartsWith("\"");
            // For a quoted command, the closing quote ends the executable; otherwise the first
            // space ends it.
            int end = quoted ? commandLine.IndexOf('"', 1) : commandLine.IndexOf(' ');
            // With no terminator, the whole line is the executable with its quotes stripped, and
            // there are no arguments.
            if (end < 0)
            {
                fileName = commandLine.Trim('"');
                arguments = string.Empty;
                return;
            }
            // Example: "\"C:\a b\x.exe\" \"f.txt\"" has end 13, so fileName is C:\a b\x.exe and
            // arguments is "\"f.txt\""; unquoted "app.exe /x f" has end 7, giving app.exe and "/x
            // f".
            fileName = commandLine.Substring(quoted ? 1 : 0, quoted ? end - 1 : end);
            arguments = commandLine.Substring(end + 1).Trim();
        }

        private static void OpenFileWithRegisteredProgramId(string programId, string filePath)
        {
            // ShellExecuteEx is Windows only: elsewhere the ProgID's registered command line is
            // run, as for the "Applications\" ProgIDs.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                OpenFileWithNonRegisteredProgramId(programId, filePath);
                return;
            }

            Pinvoke.SHELLEXECUTEINFO info = new Pinvoke.SHELLEXECUTEINFO();
            // cbSize must hold the marshalled size of the struct, as ShellExecuteEx requires.
            info.cbSize = Marshal.SizeOf<Pinvoke.SHELLEXECUTEINFO>(info);
            // SEE_MASK_CLASSNAME makes the shell use lpClass, the ProgID, instead of the
            // association of the file's own extension.
            info.fMask = Pinvoke.ShellExecuteMaskFlags.SEE_MASK_CLASSNAME;
            info.hwnd = IntPtr.Zero;
            info.lpFile = filePath;
            info.nShow = Pinvoke.ShowCommands.SW_SHOWNORMAL;
            info.lpClass = programId;

            if (!Pinvoke.ShellExecuteEx(ref info))
            {
                // The Win32 error code is wrapped so that the caller's catch logs it and can open
                // the fallback dialog.
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Can't execute program id " + programId);
            }
        }


        // check if program id is found in the registry
        public static bool ProgramIDExists(string progid)
        {
            if (string.IsNullOrEmpty(progid))
                return false;

            try
            {
                // Any exception while opening the key, such as access denied, counts as the ProgID
                // not existing.
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(progid))
                {
                    if (key == null)
                        return false;
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        
        /// <summary>
        /// Returns the default value of DefaultIcon as stored, without splitting off any icon
        /// index; returns null when the ProgID is empty or the key is missing.
        /// </summary>
        public static string GetIconFromProgramID(string progid)
        {
            if (string.IsNullOrEmpty(progid))
                return null;
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(progid + @"\DefaultIcon"))
            {
                if (key == null)
                    return null;
                return (string)key.GetValue("");
            }
        }

        // Creates the key if missing, otherwise grants the current user full control over the key and all subkeys.
        // This is useful before introducing changes to the registry (e.g., in write it)
        // However it still requires admin priviledges
        protected static void AddRegistryPermissions(string regpath)
        {
            try
            {  // This will throw a SecurityException if the user isn't an admin.
                // The writable open only tells a missing key from an existing one; a missing key
                // is created and the ACL change is skipped.
                using (var readkey = Registry.CurrentUser.OpenSubKey(regpath, true))
                {
                    if (readkey == null)
                    {
                        using (var subkey = Registry.CurrentUser.CreateSubKey(regpath))
                        {
                        }
                        return;
                    }
                }
            }
            catch (SecurityException)
            {
                // currently happens when you're not with owner's priviledges on the file
            }

            // Reached when the key exists or the first open was refused; the key is opened with
            // the rights needed to change its permissions and owner.
            using (var write_subkey = Registry.CurrentUser.OpenSubKey(regpath, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ReadKey | RegistryRights.ChangePermissions | RegistryRights.TakeOwnership))
            {
                // Giving users full control over the key
                var user = WindowsIdentity.GetCurrent().Name;
                RegistrySecurity rs2 = new RegistrySecurity();
                // InheritOnly together with both inheritance flags makes the rule apply to child
                // keys and values, not to this key itself.
                rs2.AddAccessRule(new RegistryAccessRule(user, RegistryRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
                write_subkey.SetAccessControl(rs2);

                // We want all subitems to inheritet this Ownership
                rs2.SetOwner(new NTAccount(user));
                // A second SetAccessControl applies the owner that was set on the same security
                // object after the rule.
                write_subkey.SetAccessControl(rs2);
            }
        }

        // check if ".extension" is associated with the progid and managed to register
        public static bool IsAssociated(string extension, string programID)
        {
            string regPath = string.Format(USER_CHOICE_FORMAT, extension);
            using (RegistryKey userChoiceKey = Registry.CurrentUser.OpenSubKey(regPath))
            {
                // The comparison is ordinal and case-sensitive, so a ProgID differing only in case
                // gives false, as does a missing key or value.
                return (userChoiceKey != null && ((string)userChoiceKey.GetValue(PROG_ID_VALUE_NAME)) == programID);
            }

        }

        // check if progid is associated to exe file i.e. acroread progid is associted to c:\program files *-64\adobe\reader\acroread.exe file
        public static bool IsProgramIDAssociatedToExe(string progid, string fullExePath)
        {
            try
            {
                // Quotes are removed from both sides, so "C:\x.exe" matches C:\x.exe at the start
                // of the command.
                string path = fullExePath.Replace("\"", "");
                
                // An empty string replaces %1 and only the prefix is compared; a null command
                // throws on Replace, and the catch turns that into false.
                if (ProgramIDToCommandLine(progid, "").Replace("\"", "").StartsWith(path, StringComparison.OrdinalIgnoreCase))
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }


        // get command line by progid
        private static string ProgramIDToCommandLine(string progid, string argument)
        {
            // first try open verb
            string cmd = ProgramIDToCommandLine(progid, argument, "open");
            // The edit verb is read only when open has no command or an empty one.
            if (string.IsNullOrEmpty(cmd))
                cmd = ProgramIDToCommandLine(progid, argument, "edit");
            return cmd;
        }

        private static string ProgramIDToCommandLine(string progid, string argument, string verb)
        {
            if (string.IsNullOrEmpty(progid))
                return null;
            // Example: progid txtfile with verb open reads txtfile\shell\open\command.
            string regPath = progid + @"\shell\" + verb + @"\command";
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(regPath))
            {
                if (key == null)
                    return null;
                string commandLine = (string)key.GetValue("");
                if (string.IsNullOrEmpty(commandLine))
                    return null;
                // Only the last %1 is replaced; other placeholders such as %* stay in the string.
                return ReplaceLastStringOccurrence(commandLine, "%1", argument);
            }
        }

        /// <summary>
        /// Reads AppUserModelID under the ProgID's Application subkey; returns null for an empty
        /// ProgID, a missing key or an absent value.
        /// </summary>
        private static string ProgramIDToUserModelId(string progid)
        {
            if (string.IsNullOrEmpty(progid))
                return null;

            using (RegistryKey Key = Registry.ClassesRoot.OpenSubKey(progid + @"\Application"))
            {
                if (Key == null)
                {
                    Log.Warn(String.Format("Couldn't open the Application key for program ID {0}.", progid));
                    return null;
                }

                return (string)Key.GetValue("AppUserModelID");
            }
        }

        // For Open with... file dialog
        public static Process ShowOpenWithDialog(string path)
        {

            // 6.2.9200 is the Windows 8 build; from that version on, openwith.exe runs with
            // /override, and earlier systems call the OpenAs_RunDLL entry point in shell32.
            if (Environment.OSVersion.Version >= new Version(6, 2, 9200, 0))
            {
                // Quotes are stripped and the path is quoted again, so a path with spaces stays
                // one argument.
                string unquotedPath = path.Replace("\"", "");
                string arguments = string.Format("\"{0}\" /override", unquotedPath); ;
                return Process.Start("openwith.exe", arguments);
            }
            else
            {
                string arguments = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "shell32.dll");
                // Here the path is appended unquoted, after the DLL path and entry point name.
                arguments += ",OpenAs_RunDLL " + path;
                return Process.Start("rundll32.exe", arguments);
            }

        }

        /// <summary>
        /// Open the Window Default programs window
        /// </summary>
        public static void ShowDefaultProgramsWindow()
        {
            Process.Start("control.exe", "/name Microsoft.DefaultPrograms /page pageDefaultProgram");
        }

        // get ProgID of a given extension
        public static string GetCurrentDefaultProgramID(string extension)
        {
            string progid = null;

            using (RegistryKey HKCUChoiceKey =
                Registry.CurrentUser.OpenSubKey(String.Format(USER_CHOICE_FORMAT, extension)))
            {
                if (HKCUChoiceKey == null)
                {
                    Log.Warn("Couldn't get the user choice registry for .pdf extension while searching for its program.");
                    return null;
                }
                // The method returns null when the UserChoice key is missing or its ProgId value
                // is empty.
                progid = (string)HKCUChoiceKey.GetValue(PROG_ID_VALUE_NAME);

                if (string.IsNullOrEmpty(progid))
                    return null;
            }

            // If the program ID is in fact a version-independent ProgID, get the current version
            using (RegistryKey PackageKey = 
                Registry.ClassesRoot.OpenSubKey(progid + @"\CurVer"))
            {
                if (PackageKey == null)
                    return progid;

                string curver = (string)PackageKey.GetValue("");

                if (!string.IsNullOrEmpty(curver))
                    return curver;
                return progid;
            }
        }


        // string helper function
        private static string ReplaceLastStringOccurrence(string source, string find, string replace)
        {
            int place = source.LastIndexOf(find);

            // A source without the search string comes back unchanged.
            if (place == -1)
                return source;

            // Example: "a %1 b %1" with "%1" replaced by "x" becomes "a %1 b x".
            return source.Remove(place, find.Length).Insert(place, replace);
        }
    }
}
