/*
 * Holds one shared NLog logger chosen by the static constructor: named after the assembly
 * GetCallingAssembly returns, with "_low" appended when ProcessUtils reports a low-integrity
 * process, so both cases log under distinct names.
 */
namespace DalmeDex.PDF.Connector
{
    using System;
    using System.Reflection;
    using NLog;
    using System.Text;
    using LeanManagedUtils;
     
    internal class Logger
    {
        static Logger() 
        {
            string logger = Assembly.GetCallingAssembly().GetName().Name;
            
            if (ProcessUtils.IsProcessIfRunningWithLowIntegrity())
            {
                Log = LogManager.GetLogger(logger + "_low");
            }
            else
            {
                Log = LogManager.GetLogger(logger);
            }
        }

        private static string GetUserProfileFolder()
        {
            StringBuilder folderName = new StringBuilder(260);
            NativeMethods.SHGetSpecialFolderPath(IntPtr.Zero, folderName, (int)NativeMethods.CSIDL.CSIDL_PROFILE, false);
            return folderName.ToString();
        }

        public static NLog.Logger Log;
    }
}
