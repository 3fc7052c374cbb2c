/*
 * Reports the download progress of one document, identified by its ID, name and room ID. Handlers
 * can tell from the flags whether it is a real file and whether it was downloaded in chunks.
 */
using System;

namespace GallaVia.Workspaces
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
        public bool IsChunked { get; set; }

        /// <summary>
        /// Used for plain progress reports: Error and FullPath stay null. RealFile defaults to true
        /// and IsChunked to false.
        /// </summary>
        public DownloadEventArgs(string docId, string name, int roomId, long progress, bool realFile = true, bool isChunked = false)
        {
            Progress = progress;
            ID = docId;
            RoomId = roomId;
            DocumentName = name;
            this.RealFile = realFile;
            this.IsChunked = isChunked;
        }

        /// <summary>
        /// Used when a destination path or an exception has to be reported along with the progress.
        /// </summary>
        public DownloadEventArgs(string docId, string name, int roomId, long progress, string path, Exception e, bool realFile = true, bool isChunked = false)
        {
            Progress = progress;
            ID = docId;
            Error = e;
            RoomId = roomId;
            DocumentName = name;
            FullPath = path;
            this.RealFile = realFile;
            this.IsChunked = isChunked;
        }
    }
}
