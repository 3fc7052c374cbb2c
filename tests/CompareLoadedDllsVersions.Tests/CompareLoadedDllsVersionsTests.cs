using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;

namespace CompareLoadedDllsVersions.Tests
{
    public class CompareLoadedDllsVersionsTests : IDisposable
    {
        static readonly string[] Dlls =
        {
            "DalmeDexExplorerPlugin_64.dll", "SyncContextMenuExtension.dll", "SyncContextMenuExtension.resources.dll",
            "LogicNP.EZShellExtensions.dll", "LeanManagedUtils.dll"
        };

        readonly string m_dir = Path.Combine(Path.GetTempPath(), "CompareDllsTest_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_dir))
                Directory.Delete(m_dir, true);
        }

        // A DLL whose version resource carries the given file version.
        static void MakeDll(string dir, string fileName, string fileVersion)
        {
            Directory.CreateDirectory(dir);
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(Path.GetFileNameWithoutExtension(fileName)), AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { fileVersion }));
            ab.DefineVersionInfoResource();
            ab.DefineDynamicModule(fileName, fileName);
            ab.Save(fileName);
        }

        // The engine starts the program with the quoted install folder and takes exit code 1 as
        // "loaded and current". No Explorer runs here, so nothing asks for a restart.
        [Fact]
        public void RunOnInstallFolder_ExitCodeIsLoaded()
        {
            foreach (var dll in Dlls)
                MakeDll(m_dir, dll, "2.0.0.0");

            string exe = Path.Combine(Path.GetDirectoryName(typeof(CompareLoadedDllsVersionsTests).Assembly.Location), "CompareLoadedDllsVersions.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" \"\\\"" + m_dir + "\\\"\"") { UseShellExecute = false };
            using (var p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(10000));
                Assert.Equal(1, p.ExitCode);
            }
        }

        // The modules one Explorer process has loaded (same names as in the install folder, all
        // at the installed version except `differs`, and without `notLoaded`) decide the restart.
        [Theory]
        [InlineData("en-US", null, null, false)]
        [InlineData("en-US", "SyncContextMenuExtension.dll", null, true)]
        [InlineData("en-US", null, "DalmeDexExplorerPlugin_64.dll", true)]
        [InlineData("en-US", null, "SyncContextMenuExtension.resources.dll", false)]
        [InlineData("fr-FR", null, "SyncContextMenuExtension.resources.dll", true)]
        public void RestartNeeded_WhenAModuleIsOutdatedOrMissing(string uiCulture, string differs, string notLoaded, bool expected)
        {
            string install = Path.Combine(m_dir, "install"), loaded = Path.Combine(m_dir, "loaded");
            foreach (var dll in Dlls)
            {
                MakeDll(install, dll, "2.0.0.0");
                if (dll != notLoaded)
                    MakeDll(loaded, dll, dll == differs ? "1.9.0.0" : "2.0.0.0");
            }
            MakeDll(loaded, "Other.dll", "1.0.0.0");

            var oldCulture = CultureInfo.CurrentUICulture;
            CultureInfo.CurrentUICulture = new CultureInfo(uiCulture);
            try
            {
                var compare = new CompareLoadedDllsVersions(install);
                compare.Initialize();
                foreach (var module in Directory.GetFiles(loaded).OrderBy(f => f))
                    compare.CheckFileVersionChanged(module, FileVersionInfo.GetVersionInfo(module));

                Assert.Equal(expected, compare.RestartExplorerRequired());
            }
            finally
            {
                CultureInfo.CurrentUICulture = oldCulture;
            }
        }
    }
}
