using System;
using System.Collections.Generic;
using System.Linq;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using WELSAVO.Interfaces;

namespace DalmeDexUI.Tests
{
    /// <summary>
    /// Test double of 012's DownloadManager (not in this build) for the room pickers: the sync
    /// user's workspaces and folders straight from the server, none synced yet.
    /// </summary>
    internal sealed class RoomsOfTheSyncUser : IDownloadManager
    {
        public List<IVDR> ListAvailableRooms()
        {
            return Sessions.Instance.GetSyncUserSession().ListAvailableVDRs(null);
        }

        public IRoomFolder ListAvailableFoldersForRoom(int roomID)
        {
            return Sessions.Instance.GetSyncUserSession().MultiListFoldersIfUpdated(new[] { roomID }, new DateTime(1970, 1, 1)).FirstOrDefault();
        }

        public List<IVDR> GetCurrentSyncedWorkspaces(bool firstTime)
        {
            return new List<IVDR>();
        }

        public string ServerUrl { get { throw new NotSupportedException(); } }
        public IBaseForm CurrentScreen { get; set; }
        public bool IsSignedOut { set { } }
        public bool SimultanousDownloads { get; set; }
        public string LastFileUploadedOrDownloaded { get; set; }
        public event RoomDownloadEventHandler RoomDownloadFinished { add { } remove { } }
        public event RoomDownloadEventHandler ResyncStarted { add { } remove { } }
        public void UpdateWorkspacesInDB(List<IVDR> addedRooms, List<IVDR> removedRooms, bool skipFolderCreation, bool showBalloon, bool deleteFolders) { throw new NotSupportedException(); }
        public void CreateFolderAndShortcuts() { throw new NotSupportedException(); }
        public void GetRemainingCountAndSize(out int currentDownloads, out long currentDownloadRemainingSize) { throw new NotSupportedException(); }
        public int GetNewWSCount() { throw new NotSupportedException(); }
        public string[] GetRecentDownloads() { throw new NotSupportedException(); }
        public void DeleteShortcuts() { throw new NotSupportedException(); }
        public void PrepareForResync(string roomPath, int roomId, bool showBalloonWhenDone) { throw new NotSupportedException(); }
        public void StopDownloading() { throw new NotSupportedException(); }
        public List<string> GetMonitoredRoomNames() { throw new NotSupportedException(); }
        public void OpenNewAvailableWSScreen() { throw new NotSupportedException(); }
        public void ShowRoomSelectionForm(bool firstTime, bool isSwitch) { throw new NotSupportedException(); }
        public void UpdateRoomSelectionFormDisplay(bool firstTime) { throw new NotSupportedException(); }
        public void UpdateRoomsIcons() { throw new NotSupportedException(); }
        public void ReSyncWS(string roomName) { throw new NotSupportedException(); }
    }
}
