using System;
using System.Drawing;
using System.IO;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI
{
    /// <summary>
    /// Shell icons of files and folders (as the file list and the send dialog show them).
    /// </summary>
    public static class FileIconLoader
    {
        /// <summary>
        /// The icon the system associates with the file; the application icon when there is none
        /// (or the file is gone). large is kept for the callers; the associated icon has one size.
        /// </summary>
        public static Icon GetFileIcon(string path, bool large)
        {
            try
            {
                if (File.Exists(path))
                {
                    Icon icon = Icon.ExtractAssociatedIcon(path);
                    if (icon != null)
                    {
                        return icon;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.DebugException("No associated icon for " + path, ex);
            }
            return SystemIcons.Application;
        }

        public static Icon GetFolderIcon(string path, bool large)
        {
            try
            {
                using (Bitmap folder = new Bitmap(Resources.folder))
                {
                    return Icon.FromHandle(folder.GetHicon());
                }
            }
            catch (Exception ex)
            {
                Logger.Log.DebugException("No folder icon for " + path, ex);
                return SystemIcons.Application;
            }
        }
    }
}
