using System;

namespace WELSAVO.SrvCalls.Logic
{
    /// <summary>
    /// Provides information about downloaded document progress
    /// </summary>
    public class DownloadEventArgs : EventArgs
    {
        public long Progress { get; set; }

        public string ID { get; set; }

        public Exception Error { get; set; }

        public int RoomId { get; set; }
        public string DocumentName { get; set; }
        public string FullPath { get; set; }
        public bool RealFile { get; set; }

        public DownloadEventArgs(string id, string name, int roomId, long progress, bool realFile = true)
        {
            Progress = progress;
            ID = id;
            RoomId = roomId;
            DocumentName = name;
            RealFile = realFile;
        }

        public DownloadEventArgs(string id, string name, int roomId, long progress, string path, Exception e, bool realFile = true)
            : this(id, name, roomId, progress, realFile)
        {
            FullPath = path;
            Error = e;
        }
    }
}
