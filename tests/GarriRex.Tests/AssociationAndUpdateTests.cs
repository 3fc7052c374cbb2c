using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DalmeDex.Engine.ServerInterop;
using Microsoft.Win32;
using Xunit;

namespace GarriRex.Tests
{
    /// <summary>The PDF association and the version update check.</summary>
    [Collection("engine")]
    public class AssociationAndUpdateTests
    {
        private const string ViewerProgId = "GarriRexTests.PdfViewer";
        private const string PdfUserChoice = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice";

        private readonly EngineFixture F;

        public AssociationAndUpdateTests(EngineFixture fixture)
        {
            F = fixture;
        }

        [Fact]
        public void PdfAssociation_IsRecorded_AndTheRecordedProgramOpensPdfs()
        {
            string copy = Path.Combine(F.Folder, "opened.pdf");
            string pdf = Path.Combine(F.Folder, "document.pdf");
            File.WriteAllText(pdf, "%PDF-1.4");
            try
            {
                using (RegistryKey command = Registry.ClassesRoot.CreateSubKey(ViewerProgId + @"\shell\open\command"))
                {
                    command.SetValue("", "/bin/cp \"%1\" \"" + copy + "\"");
                }
                using (RegistryKey userChoice = Registry.CurrentUser.CreateSubKey(PdfUserChoice))
                {
                    userChoice.SetValue("ProgId", ViewerProgId);
                }

                Assert.True(WispAssociator.IsConfigurationRequired());
                WispAssociator.Installer_SaveLastDefaultProgram();

                Assert.Equal(ViewerProgId, UserSettings.Wisp.LastProgramID);
                WispAssociator.OpenWithLastDefaultProgram(pdf);
                for (int i = 0; i < 50 && !File.Exists(copy); i++) Thread.Sleep(100);
                Assert.Equal("%PDF-1.4", File.ReadAllText(copy));
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree(ViewerProgId, false);
            }
        }

        [Fact]
        public void VersionUpdate_FindsTheServersNewerVersion_AndAsksTheUserToInstallIt()
        {
            VersionUpdater updater = VersionUpdater.Instance;
            F.Tray.Clear();
            var tempFiles = new HashSet<string>(Directory.GetFiles(Path.GetTempPath(), "*.tmp"));

            Assert.True(updater.IsNewVersionAvailable());
            updater.DownloadAndRunNewVersionSetup(true);

            // The setup is first downloaded to a temp file, which the updater leaves behind.
            foreach (string file in Directory.GetFiles(Path.GetTempPath(), "*.tmp").Where(f => !tempFiles.Contains(f)))
            {
                if (File.ReadAllText(file) == "setup of version 99.1") File.Delete(file);
            }

            string downloaded = Path.Combine(Sessions.Instance.UserDataUpdatesPath, "DalmeDexSetup.exe");
            Assert.Equal("setup of version 99.1", File.ReadAllText(downloaded));
            // Full UI is due (FullUIUpgradeStartDate has passed): the user is asked, nothing is run.
            Assert.Equal(new[] { "AskUserToUpgradeVersion" }, F.Tray.Calls.ToArray());
        }
    }
}
