using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using PDFLauncher.Properties;

using DalmeDex.UI.Common;

using GarriRex;

using WirmSDK;

using WUserSettings=GarriRex.UserSettings;

namespace PDFLauncher
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string filePathToOpen;
            if (args.Length == 0)
            {
                // A null or empty result means the dialog was cancelled, and the program exits
                // without opening anything.
                filePathToOpen = SelectDocumentToOpen();
                if (string.IsNullOrEmpty(filePathToOpen)) // User has cancelled
                {
                    return;
                }
            }
            else
            {
                // Only the first argument is used; any further arguments are ignored.
                filePathToOpen = args[0];
            }

            // Any protection check happens before the ordinary-viewer path, so a protected file
            // never reaches the last default program even when that program is valid.
            if (WirmSDK.API.IsProtected(filePathToOpen)) 
            {
                // It is protected by DalmeDex so open it using the WISP viewer
                WispAssociator.OpenWithWisp(filePathToOpen);
            }
            else // File is not encrypted, open it using the program that normally handles it
            {
                // Opening requires a recorded program ID that still exists and is not mapped to
                // this launcher; an ID pointing back here would relaunch this program on the same
                // file endlessly.
                string programID = WUserSettings.Wisp.LastProgramID;

                // the following condition is to avoid a loop constructed:
                // It may happen that the user open a wisp file using our custom association (like double click in windows explorer)
                // If the user opened first normal pdfs then he set the wrong program ID as the default. 
                if (string.IsNullOrEmpty(programID) ||
                    !FileAssociation.ProgramIDExists(programID) ||
                    FileAssociation.IsProgramIDAssociatedToExe(programID, Assembly.GetEntryAssembly().Location)
                )
                {
                    DalmeDex.UI.Common.WDMessageBox.Show(Resources.NoNormalPDFViewerErrorText, Resources.ErrorText, WDMBButton.OK, WDMBIcon.Error);
                    return;
                }

                WispAssociator.OpenWithLastDefaultProgram(filePathToOpen);
            }
        }

        static string SelectDocumentToOpen()
        {
            // The dialog is disposed on every path, including the cancel path that falls through
            // to return null.
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = string.Format("{0} (*.pdf)|*.pdf|{1} (*.*)|*.*",
                                                 Resources.ExtensionFilterPDFFiles,
                                                 Resources.ExtensionFilterAllFiles);

                // RestoreDirectory puts the process working directory back after the dialog
                // closes.
                ofd.RestoreDirectory = true;
                ofd.Title = Resources.SelectFileDialogTitle;

                // Show the Dialog.
                // If the user clicked OK in the dialog,
                // return the selected file.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    return ofd.FileName;
                }
            }
            return null;
        }
    }
}
