/*
 * Holds file records: RenamedFile pairs an old and a new path with a time and a sync id, and
 * FileData keeps a single path with its time and sync id.
 */
using System;
using WELSAVO.Interfaces;
using System.IO;

namespace DalmeDex.Engine.ContentModule
{
    public class RenamedFile
    {
        public string oldPath;
        public string newPath;
        public DateTime dateTime;
        public SyncId ID;

        public RenamedFile(string oldPath, string newPath, DateTime dateTime, SyncId sid)
        {
            this.oldPath = oldPath;
            this.newPath = newPath;
            this.dateTime = dateTime;
            ID = sid;
        }
    }

    class FileData
    {
        public string Path { get; set; }
        public DateTime Time { get; set; }
        public SyncId ID { get; set; }

        public FileData(string path, DateTime time, SyncId sid)
        {
            Path = path;
            Time = time;
            ID = sid;
        }
    }
}
