using System;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Xunit;
using static LeanManagedUtils.RegUtils;

namespace LeanManagedUtils.Tests
{
    public class RegUtilsTests : IDisposable
    {
        private readonly string m_subKey = @"Software\LeanManagedUtils.Tests\" + Guid.NewGuid().ToString("N");
        private readonly RegistryScratch m_registry = new RegistryScratch();

        public void Dispose()
        {
            m_registry.Dispose();
        }

        [Theory]
        [InlineData("user", null, "user")]
        [InlineData(null, "machine", "machine")]
        [InlineData("user", "machine", "user")]
        [InlineData(null, null, "default")]
        public void UserSpecificValue_UserFirstThenMachineThenDefault(string user, string machine, string expected)
        {
            if (user != null) m_registry.SetValue(RegistryHive.CurrentUser, m_subKey, "Server", user);
            if (machine != null) m_registry.SetValue(RegistryHive.LocalMachine, m_subKey, "Server", machine);

            Assert.Equal(expected, RegUtils.GetUserSpecificRegValue(m_subKey, "Server", "default"));
        }

        [Fact]
        public void ValueNames_AreCaseSensitive_KeyNamesAreNot()
        {
            m_registry.SetValue(RegistryHive.CurrentUser, m_subKey, "dwPerms", 3);

            Assert.Equal(3, RegUtils.GetUserSpecificRegValue(m_subKey.ToUpperInvariant(), "dwPerms", 0));
            Assert.Equal(0, RegUtils.GetUserSpecificRegValue(m_subKey, "DWPERMS", 0));
        }

        [Fact]
        public void MachineReads_NullWhenAbsent_ValueWhenPresent()
        {
            Assert.Null(RegUtils.GetRegKeyInHKLM(m_subKey, false, "Bitness"));
            Assert.Null(RegUtils.GetHKLM6432Value(m_subKey, "Bitness"));
            Assert.False(RegUtils.RegKeyExist(m_subKey, RegistryHive.LocalMachine, true));

            m_registry.SetValue(RegistryHive.LocalMachine, m_subKey, "Bitness", "x64");

            Assert.Equal("x64", RegUtils.GetRegKeyInHKLM(m_subKey, true, "Bitness"));
            Assert.Equal("x64", RegUtils.GetHKLM6432Value(m_subKey, "Bitness"));
            Assert.True(RegUtils.RegKeyExist(m_subKey, RegistryHive.LocalMachine, false));
            Assert.False(RegUtils.RegKeyExist(m_subKey, RegistryHive.CurrentUser, true));
        }

        [Fact]
        public void RegOpenKeyEx_HandleGivesTheKeyBack_OrNonZeroWhenAbsent()
        {
            IntPtr handle;
            Assert.NotEqual(0, RegUtils.RegOpenKeyEx(RegistryHive.LocalMachine, m_subKey, RegOption.None, RegSAM.WOW64_64Key | RegSAM.KEY_QUERY_VALUE | RegSAM.KEY_READ, out handle));

            m_registry.SetValue(RegistryHive.LocalMachine, m_subKey, "Path", @"C:\Office\");
            Assert.Equal(0, RegUtils.RegOpenKeyEx(RegistryHive.LocalMachine, m_subKey, RegOption.None, RegSAM.WOW64_32Key | RegSAM.KEY_QUERY_VALUE | RegSAM.KEY_READ, out handle));
            using (RegistryKey key = RegUtils.PointerToRegistryKey(handle, false, true))
            {
                Assert.Equal(@"C:\Office\", key.GetValue("Path"));
            }
        }

        [Fact]
        public void WaitForKeyChange_ReturnsOnceAValueChanges()
        {
            m_registry.SetValue(RegistryHive.CurrentUser, m_subKey, "Progid", "Old");
            var wait = new Thread(() => RegUtils.WaitForKeyChange(RegistryHive.CurrentUser, m_subKey)) { IsBackground = true };
            wait.Start();

            Assert.False(wait.Join(1200));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(m_subKey, true))
            {
                key.SetValue("Progid", "New");
            }
            Assert.True(wait.Join(5000));
        }

        [Guid("0B1D2E3F-4A5B-4C6D-8E7F-901234567890")]
        private class ShellExtension
        {
        }

        [Fact]
        public void ExplorerExtensionClsId_RegisteredUnderTheHive_ThenRemoved()
        {
            const string clsidKey = @"Software\Classes\CLSID\{0B1D2E3F-4A5B-4C6D-8E7F-901234567890}";
            const string approvedKey = @"Software\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved";
            m_registry.CreateKey(RegistryHive.CurrentUser, approvedKey);
            m_registry.CreateKey(RegistryHive.CurrentUser, @"Software\Classes\CLSID");

            RegUtils.RegisterExplorerExtensionClsId(typeof(ShellExtension), RegistryHive.CurrentUser);
            using (RegistryKey server = Registry.CurrentUser.OpenSubKey(clsidKey + @"\InprocServer32"))
            {
                Assert.Equal(typeof(ShellExtension).FullName, server.GetValue("Class"));
                Assert.Equal(typeof(ShellExtension).Assembly.FullName, server.GetValue("Assembly"));
            }

            RegUtils.UnregisterExplorerExtensionClsId(typeof(ShellExtension), RegistryHive.CurrentUser);
            Assert.False(RegUtils.RegKeyExist(clsidKey, RegistryHive.CurrentUser, false));
            using (RegistryKey approved = Registry.CurrentUser.OpenSubKey(approvedKey))
            {
                Assert.Null(approved.GetValue("{0B1D2E3F-4A5B-4C6D-8E7F-901234567890}"));
            }
        }

        [Fact]
        public void IsInstalledInVDI_FollowsTheInstallFlag()
        {
            Assert.False(RegUtils.IsInstalledInVDI());
            m_registry.SetValue(RegistryHive.CurrentUser, @"Software\DalmeDex", "VDIInstall", 1);
            Assert.True(RegUtils.IsInstalledInVDI());
        }
    }
}
