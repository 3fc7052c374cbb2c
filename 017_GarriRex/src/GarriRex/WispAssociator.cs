using System;
using System.Threading;
using System.Windows.Forms;
using LeanManagedUtils;

namespace GarriRex
{
    public class WispAssociator
    {
        private const string LAUNCHER_PROGRAM_ID = "DalmeDex.PDFLauncher";
        private const string WISP_PROGRAM_ID = "DalmeDex.Wisp";
        private const string PDF_EXTENSION = ".pdf";

        private static readonly string PDF_USER_CHOICE =
            string.Format(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\{0}\UserChoice", PDF_EXTENSION);

        private const string PROGID_VALUE_NAME = "Progid";
        private const string DEFAULT_ICON_FORMAT = @"Software\Classes\{0}\DefaultIcon";
        private const string OPEN_WITH_DIALOG_FILE = "PDF Launcher Explanation.pdf";

        private const int ASSOCIATION_DELAY_MS = 1000;

        private static Action refreshPreferences = () => { };
        private static object refreshPreferencesLock = new object();
        private static int REGISTRY_WAIT_TRIES = 30;

        public static Action RefreshPreferences
        {
            get
            {
                lock (refreshPreferencesLock)
                {
                    return refreshPreferences;
                }
            }

            set
            {
                lock (refreshPreferencesLock)
                {
                    refreshPreferences = value;
                }
            }
        }

        public static void StartAssociationWatcher()
        {
            var thread = new Thread(() =>
            {
                try
                {
                    AssociationWatcher();
                }
                catch (Exception e)
                {
                    DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException("Exception in association watcher", e);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public static void AssociationWatcher()
        {
            while (true)
            {
                try
                {
                    if (!IsLauncherAssociated())
                    {
                        SaveLastDefaultProgram();
                    }

                    Win7SetAssociationIfNeeded();

                    RefreshPreferences();
                    WaitForPDFAssociationChange();
                }
                catch (Exception e)
                {
                    DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException("Exception in association watcher", e);
                    Thread.Sleep(10000);
                }
            }
        }

        private static void Win7SetAssociationIfNeeded()
        {
            try
            {
                if (!UserSettings.Wisp.Win7AssociationHasSet &&
                    Environment.OSVersion.Version < new Version(6, 2, 9200, 0))
                {
                    UserSettings.Wisp.Win7AssociationHasSet = true;
                    Win7SetAssociation();
                }
            }
            catch (Exception e)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException("Windows 7 set association failed", e);
            }
        }

        /// <summary>
        /// When running on Windows 7, associate launcher with PDF .
        /// </summary>
        public static void Win7SetAssociation()
        {
            FileAssociation.Win7EditUserChoice(PDF_EXTENSION, LAUNCHER_PROGRAM_ID);
        }

        /// <summary>
        /// Checks if the launcher should ask the user to set the association
        /// </summary>
        /// <returns>Returns true if needs to ask.</returns>
        public static bool IsConfigurationRequired()
        {
            return !IsLauncherAssociated();
        }

        /// <summary>
        /// Will return once the PDF file association has changed.
        /// </summary>
        private static void WaitForPDFAssociationChange()
        {
            string defaultProgID = GetCurrentDefaultProgramID();

            // Installing the PDF ares and then pressing the "Set associations" button changes the file
            // association but did not change the "association DB" and therefor AssociatinWatcher didn't
            // notice the change
            LeanManagedUtils.RegUtils.WaitForKeyChange(Microsoft.Win32.RegistryHive.CurrentUser, PDF_USER_CHOICE);

            // We call GetCurrentDefaultProgramID a couple of times since this mechanism is unreliable
            for (int i = 0; i < REGISTRY_WAIT_TRIES; ++i)
            {
                if (GetCurrentDefaultProgramID() != defaultProgID) return;

                Thread.Sleep(0);
            }
        }

        public static void OpenWithLastDefaultProgram(string documentPath)
        {
            FileAssociation.OpenFileWithProgramId(UserSettings.Wisp.LastProgramID, documentPath, true);
        }

        public static void OpenWithWisp(string documentPath)
        {
            FileAssociation.OpenFileWithProgramId(WISP_PROGRAM_ID, documentPath, true);
        }

        private static string GetCurrentDefaultProgramID()
        {
            return FileAssociation.GetCurrentDefaultProgramID(PDF_EXTENSION);
        }
        private static bool IsInvalidProgidForNonProtectedFile(string progid)
        {
            return string.IsNullOrEmpty(progid) ||
                   progid.Equals(LAUNCHER_PROGRAM_ID, StringComparison.InvariantCultureIgnoreCase) ||
                   progid.Equals(WISP_PROGRAM_ID, StringComparison.InvariantCultureIgnoreCase) ||
                   progid.Equals("Applications\\Wisp.exe", StringComparison.InvariantCultureIgnoreCase) ||
                   progid.Equals("Applications\\PDFLauncher.exe", StringComparison.InvariantCultureIgnoreCase);
        }

        private static void SaveLastDefaultProgram()
        {
            string progId = GetCurrentDefaultProgramID();
            if (IsInvalidProgidForNonProtectedFile(progId))
            {
                // If adobe acrobat reader is installed we want to use that if current association is not valid
                progId = GetAdobeProgIdIfInstalled();
            }

            SaveDefaultProgram(progId);
        }


        private static void SaveDefaultProgram(string progid)
        {
            if (IsInvalidProgidForNonProtectedFile(progid))
            {
                return;
            }

            string icon = FileAssociation.GetIconFromProgramID(progid);
            UserSettings.Wisp.LastProgramID = progid;
            DalmeDex.Engine.ServerInterop.Logger.Log.Debug("Last program changed to {0}", progid);

            if (!string.IsNullOrEmpty(icon))
            {
                SetIconPath(icon);
            }
        }

        private static void SetIconPath(string path)
        {
            string subKey = string.Format(DEFAULT_ICON_FORMAT, LAUNCHER_PROGRAM_ID);
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subKey))
            {
                if ((string) key.GetValue("") != path)
                {
                    key.SetValue("", path);
                    DalmeDex.Engine.ServerInterop.Logger.Log.Debug("Icon path changed to {0}.", path);
                }
            }
        }

        private static string GetAdobeProgIdIfInstalled()
        {
            try
            {
                using (var key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"AcroExch.Document\CurVer"))
                {
                    if (key == null) return null;

                    string progid = (string) key.GetValue("");
                    if (string.IsNullOrEmpty(progid)) return null;

                    return progid;
                }
            }
            catch (Exception e)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.WarnException("Failed searching for adobe", e);
                return null;
            }
        }

        public static bool IsLauncherAssociated()
        {
            return FileAssociation.IsAssociated(PDF_EXTENSION, LAUNCHER_PROGRAM_ID);
        }

        /// <summary>
        /// This method is used by the installer.
        /// </summary>
        public static void Installer_SaveLastDefaultProgram()
        {
            SaveLastDefaultProgram();
        }
    }
}
