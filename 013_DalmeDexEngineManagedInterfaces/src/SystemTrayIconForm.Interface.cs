/*
 * Lists what the tray icon form offers the engine: balloons, message and yes/no dialogs, upgrade
 * prompts, sign-in enabling, upload and download counters, and windows for room selection, sending
 * files and subdomain choice.
 */
using System.Collections.Generic;

namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface ISystemTrayIconForm
    {
        /// <summary>
        /// Takes the same four strings as SetUpgradeParams.
        /// </summary>
        void AskUserToUpgradeVersion(string balloonText, string setupFile, string setupTempPath, string setupsParams);
        void SetUpgradeParams(string balloonText, string setupFile, string setupTempPath, string setupsParams);
        void HideIcon();
        void PopSoftwareUpgradedBaloon();
        void SilentSignin();
        void DisplayBalloon(string message, int duration);
        void DisplayPDFBalloon(string filePath, string issuedTo, int duration);
        bool DisableSyncedWSs { get; }
        void PopWorkspacesBalloon();
        void SetDownloadingFiles(int count, bool finished);
        void PopNewWorkspacesBalloon();
        void PopErrorBalloonIfRequired();
        void RemoveUploadingFile(int count);
        void SetUploadingFiles(int count, bool finished);
        void DisableSignIn();
        void EnableSignIn();
        void ShowConnectionLostBalloon();
        void ShowConnectionEstablishedBalloon();
        /// <summary>
        /// header defaults to null for C# callers that omit it.
        /// </summary>
        void WDShowError(string message, string header = null);
        void SetToolTip(string message);
        void ShowSendFileDialog(string path, bool fillSupportFile);
        void ShowExchangeErrorMessageBox(string docName);
        void ShowOAuthSuccessMessage(string email);
        void ShowRoomSelectForm(bool newWSMode, bool isFirstTime, bool isSwitch);
        void DisplayCopyLinkBalloon(string filename, string link);
        void ShowUnsupportedTypeMessage();
        /// <summary>
        /// Returns an int rather than a DialogResult, so callers compare against whatever values
        /// the implementation uses.
        /// </summary>
        int WDShowYesNoDialogue(string message, string header);
        int WDShowMessage(string message, string header);
        void DisplayWSLocalDeleteMessage(string workspaceName);
        void InitialSyncStarted();
        void InitialSyncFinished();
        void SetDisableStatus(bool p);
        void UpdateNewAccounts();
        string DisplaySubdomainSelection(List<string> subdomains);
        void LostSyncSession(string email, string server, string deviceId);
        void ShowWispExplanation();
    }

}
