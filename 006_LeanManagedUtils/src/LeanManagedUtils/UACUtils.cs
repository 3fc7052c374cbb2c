namespace LeanManagedUtils
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Principal;

    public static class UACUtils
    {
        private const int SDDL_REVISION_1 = 1;
        private const int SE_KERNEL_OBJECT = 6;
        private const int LABEL_SECURITY_INFORMATION = 0x10;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool ConvertStringSecurityDescriptorToSecurityDescriptor(string StringSecurityDescriptor, int StringSDRevision, out IntPtr SecurityDescriptor, out uint SecurityDescriptorSize);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetSecurityDescriptorSacl(IntPtr pSecurityDescriptor, out bool lpbSaclPresent, out IntPtr pSacl, out bool lpbSaclDefaulted);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int SetSecurityInfo(SafeHandle handle, int ObjectType, int SecurityInfo, IntPtr psidOwner, IntPtr psidGroup, IntPtr pDacl, IntPtr pSacl);

        [DllImport("kernel32.dll")]
        internal static extern IntPtr LocalFree(IntPtr hMem);

        /// <summary>
        /// Puts the mandatory label of the SDDL (e.g. "S:(ML;;NW;;;LW)") on a kernel object, so
        /// lower-integrity processes may open it. Throws Win32Exception on failure (always on XP,
        /// which has no labels). Off Windows there are no integrity levels and nothing is done.
        /// </summary>
        public static void SetLowIntegrityLevel(SafeHandle handle, string sddl)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }

            IntPtr securityDescriptor;
            uint size;
            if (!ConvertStringSecurityDescriptorToSecurityDescriptor(sddl, SDDL_REVISION_1, out securityDescriptor, out size))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            try
            {
                bool present, defaulted;
                IntPtr sacl;
                if (!GetSecurityDescriptorSacl(securityDescriptor, out present, out sacl, out defaulted))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                int result = SetSecurityInfo(handle, SE_KERNEL_OBJECT, LABEL_SECURITY_INFORMATION, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, sacl);
                if (result != 0)
                {
                    throw new Win32Exception(result);
                }
            }
            finally
            {
                LocalFree(securityDescriptor);
            }
        }

        public static bool IsAdministrator()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
