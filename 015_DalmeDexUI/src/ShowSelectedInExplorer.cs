using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace DalmeDex.UI
{
    /// <summary>
    /// Opens the file manager on a folder with items selected.
    /// </summary>
    public static class ShowSelectedInExplorer
    {
        public static void FilesOrFolders(string folder, List<string> names)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                string target = names != null && names.Count > 0 ? Path.Combine(folder, names[0]) : folder;
                Process.Start("explorer.exe", "/select,\"" + target + "\"");
                return;
            }

            // No Explorer here: the folder is handed to the desktop's opener, when there is one.
            try
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + folder + "\"") { UseShellExecute = false });
            }
            catch (Exception ex)
            {
                Logger.Log.Info("Cannot show {0} in a file manager: {1}", folder, ex.Message);
            }
        }
    }
}
