namespace LeanManagedUtils
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Text;

    public static class NativeMethods
    {
        public enum CSIDL
        {
            CSIDL_PROFILE = 0x28
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "OutputDebugStringW")]
        private static extern void NativeOutputDebugString(string lpOutputString);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

        /// <summary>
        /// Sends the text to an attached debugger. Called from catch blocks, so it never throws:
        /// off Windows kernel32 is not there and the managed debugger log takes the text.
        /// </summary>
        public static void OutputDebugString(string message)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                Debugger.Log(0, null, message + Environment.NewLine);
                return;
            }
            NativeOutputDebugString(message);
        }
    }
}
