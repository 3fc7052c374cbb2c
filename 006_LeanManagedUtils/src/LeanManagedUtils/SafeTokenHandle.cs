/*
 * Owns a native handle and closes it with CloseHandle when the wrapper is disposed or finalized;
 * the values 0 and -1 count as invalid and are never closed.
 */
namespace LeanManagedUtils
{
    using System;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using Microsoft.Win32.SafeHandles;

    public class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        internal SafeTokenHandle(IntPtr handle)
            : base(true)
        {
            base.SetHandle(handle);
        }

        /// <summary>
        /// Lets the interop marshaller create an instance when a native call returns this type.
        /// </summary>
        private SafeTokenHandle()
            : base(true)
        {
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr handle);
        /// <summary>
        /// Release the native handle
        /// </summary>
        /// <returns>success of release</returns>
        protected override bool ReleaseHandle()
        {
            return CloseHandle(handle);
        }
    }
}
