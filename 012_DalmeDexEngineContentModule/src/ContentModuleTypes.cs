/*
 * Shared enums plus a download-completion delegate carrying event arguments and a success flag.
 */
namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// MODIFIED_LOCALLY shares LocalChanges's value, so both names compare equal.
    /// </summary>
    public enum SyncState { NotSynced, Synced, LocalChanges, ServerChanges, LockedOnServer, MODIFIED_LOCALLY = LocalChanges };
    public enum RoomCreateAndRenameResult { Success, NoPermissions, Error };

    public delegate void DownloadCompletedEventHandler(object sender, WELSAVO.SrvCalls.Logic.DownloadEventArgs args,bool success);
    public enum DownloadType { NoDownload, Protected, Original, RMSProtected };

}
