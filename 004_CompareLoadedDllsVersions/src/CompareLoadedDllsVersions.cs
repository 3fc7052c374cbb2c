/*
 * Decides whether the Windows shell must be restarted because certain DLLs it has loaded differ in
 * file version from the copies in an installation folder. IterateModules takes each "explorer"
 * process owned by the same user as this process and collects its native modules and, through
 * ClrMD, its file-backed managed modules. Each module path and version goes to
 * CheckFileVersionChanged, which clears the shared m_lockedDlls flag for a pattern when the loaded
 * file matches the installed version. RestartExplorerRequired then reports whether any flag is
 * still set. Initialize must run before the checks, because it sets the flags back to true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Diagnostics.Runtime;
using GarriRex;

namespace CompareLoadedDllsVersions
{
    public class CompareLoadedDllsVersions
    {
        readonly string m_installationPath;
        /// <summary>
        /// Keys are case-insensitive regex patterns for DLL file names. A value of true means no
        /// loaded module matching that pattern has been seen at the installed version, so a DLL
        /// that is not loaded at all also keeps its flag true.
        /// </summary>
        readonly Dictionary<string, bool> m_lockedDlls = new Dictionary<string, bool>();

        public CompareLoadedDllsVersions(string installPath)
        {
            // A null or empty path falls back to the folder of the running assembly.
            if (string.IsNullOrEmpty(installPath))
                m_installationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            else
                m_installationPath = installPath;
        }

        public bool IterateModules()
        {
            var currentProcessOwner = SysFolders.GetProcessOwner(Process.GetCurrentProcess().Id);

            var restartExplorerNeeded = false;

            foreach (var process in Process.GetProcessesByName("explorer"))
            {
                var processOwner = SysFolders.GetProcessOwner(process.Id);

                // The owner strings are compared ignoring case, so only the shell instances of the
                // current user are inspected.
                if (string.Equals(currentProcessOwner, processOwner, StringComparison.InvariantCultureIgnoreCase))
                {
                    var modules = process.Modules;
                    var managedModules = GetManagedModules(process);

                    // The flags are reset for each process so that the verdict reflects this
                    // process alone.
                    Initialize();

                    for (var i = 0; i < modules.Count; i++)
                        CheckFileVersionChanged(modules[i].FileName, modules[i].FileVersionInfo);

                    // Managed modules can repeat native ones; a second match at the same version
                    // just clears the flag again, and a file whose version can't be read is
                    // skipped.
                    foreach (var moduleClr in managedModules)
                    {
                        try
                        {
                            CheckFileVersionChanged(moduleClr.FileName, FileVersionInfo.GetVersionInfo(moduleClr.FileName));
                        }
                        catch (Exception)
                        {
                            //ignored
                        }
                    }

                    restartExplorerNeeded = RestartExplorerRequired();

                    // The loop stops at the first process that needs a restart; otherwise the
                    // result is that of the last process checked.
                    if (restartExplorerNeeded)
                        break; //break if restart of explorer required
                }
            }

            return restartExplorerNeeded;
        }

        internal void Initialize()
        {
            m_lockedDlls["(?i)(DalmeDexExplorerPlugin_[0-9][0-9]\\.dll)"] = true;
            m_lockedDlls["(?i)(SyncContextMenuExtension\\.dll)"] = true;

            var culture = System.Globalization.CultureInfo.CurrentUICulture.Name;

            // The resources DLL is expected only for non-English UI cultures: "de-DE" adds it,
            // while "en-US" or an empty name does not.
            if (!string.IsNullOrEmpty(culture) && !culture.Equals("en-US", StringComparison.InvariantCultureIgnoreCase))
                m_lockedDlls["(?i)(SyncContextMenuExtension\\.resources\\.dll)"] = true;

            m_lockedDlls["(?i)(LogicNP\\.EZShellExtensions\\.dll)"] = true;
            m_lockedDlls["(?i)(LeanManagedUtils\\.dll)"] = true;
        }

        internal void CheckFileVersionChanged(string modulePath, FileVersionInfo moduleVersion)
        {
            var foundDll = string.Empty;
            var moduleName = Path.GetFileName(modulePath);

            // The first matching pattern in enumeration order wins.
            foreach (var item in m_lockedDlls)
            {
                if (Regex.IsMatch(moduleName, item.Key))
                {
                    foundDll = item.Key;
                    break;
                }
            }

            if (string.IsNullOrEmpty(foundDll))
                return;

            FileVersionInfo dllFileVersionInfo;

            try
            {
                // The installed copy is looked up by file name directly under the installation
                // folder; if that lookup fails, the flag stays as it was.
                dllFileVersionInfo = FileVersionInfo.GetVersionInfo(Path.Combine(m_installationPath, moduleName));
            }
            catch
            {
                //can't really do anything
                return;
            }

            if (moduleVersion.FileVersion == dllFileVersionInfo.FileVersion)
                m_lockedDlls[foundDll] = false;
        }

        internal bool RestartExplorerRequired()
        {
            foreach (var item in m_lockedDlls)
            {
                if (item.Value)
                    return true;
            }

            return false;
        }

        public static List<ClrModule> GetManagedModules(Process proccess)
        {
            var modulesClr = new List<ClrModule>();

            try
            {
                // The process is attached passively with a 5000 ms timeout. Any failure yields an
                // empty list, so only native modules are then checked.
                using (var target = DataTarget.AttachToProcess(proccess.Id, 5000, AttachFlag.Passive))
                {
                    foreach (var clrVersion in target.ClrVersions)
                    {
                        var runtime = clrVersion.CreateRuntime();

                        foreach (var moduleClr in runtime.Modules)
                        {
                            // Modules with no file on disk are skipped because their version can't
                            // be read from a path.
                            if (moduleClr.IsFile)
                                modulesClr.Add(moduleClr);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return modulesClr;
        }
    }
}
