/*
 * Extends the download launcher contract with pause, resume, reset, sync-window and open-folder
 * members that carry no OperationContract. It also adds a SyncPauseStateChanged event whose bool
 * gives the new paused state, plus delegates for upload and room-download callbacks.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace DalmeDex.Engine.ManagedInterfaces
{
    public delegate void StartUpload(HashSet<string> files, bool skipChooser);

    public delegate void RoomDownloadEventHandler(IVDR room);

    public delegate void HandleSyncPauseStateChanged(bool paused);
    
    public interface IDownloadLauncherEx:IDownloadLauncher
    {
        bool IsPaused();
        void StartSyncStateWindow();
        void PauseSync();
        void ResumeSync();
        void Reset();
        void OpenSyncFolder();

        event HandleSyncPauseStateChanged SyncPauseStateChanged;
    }
}
