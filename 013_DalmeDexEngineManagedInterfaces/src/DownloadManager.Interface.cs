/*
 * Splits the download manager into a common part and a UI-facing part. The common part covers the
 * server address, syncing the workspace list, download counts, resync, and the
 * RoomDownloadFinished and ResyncStarted events. IDownloadManager adds WinForms-facing members
 * such as the current screen, room selection forms and icon refresh.
 */
using System;
using System.Collections.Generic;
using WELSAVO.Interfaces;
using System.Windows.Forms;

namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface IDownloadManagerCommon
    {
        String ServerUrl { get; }
        List<IVDR> GetCurrentSyncedWorkspaces(bool firstTime);
        /// <summary>
        /// Added and removed rooms arrive together in one call, and three flags choose whether
        /// folders are created, a balloon shows and folders are deleted.
        /// </summary>
        void UpdateWorkspacesInDB(List<IVDR> addedRooms, List<IVDR> removedRooms, bool skipFolderCreation, bool showBalloon, bool deleteFolders);
        void CreateFolderAndShortcuts();
        void GetRemainingCountAndSize(out int currentDownloads, out long currentDownloadRemainingSize);
        int GetNewWSCount();
        String[] GetRecentDownloads();
        string LastFileUploadedOrDownloaded { get; set; }
        void DeleteShortcuts();
        void PrepareForResync(string roomPath, int roomId, bool showBalloonWhenDone);
        event RoomDownloadEventHandler RoomDownloadFinished;
        event RoomDownloadEventHandler ResyncStarted;
        void StopDownloading();
        List<string> GetMonitoredRoomNames();
    }

    public interface IDownloadManager:IDownloadManagerCommon
    {        
        List<IVDR> ListAvailableRooms();        
        IBaseForm CurrentScreen { get; set; }        
        void OpenNewAvailableWSScreen();
        void ShowRoomSelectionForm(bool firstTime, bool isSwitch);
        void UpdateRoomSelectionFormDisplay(bool firstTime);
        void UpdateRoomsIcons();
        /// <summary>
        /// Set-only, so implementations receive the value but callers cannot read it back through
        /// this interface.
        /// </summary>
        bool IsSignedOut { set; }
        void ReSyncWS(String roomName);
        bool SimultanousDownloads { get; set; }        
        IRoomFolder ListAvailableFoldersForRoom(int roomID);
    }
}
