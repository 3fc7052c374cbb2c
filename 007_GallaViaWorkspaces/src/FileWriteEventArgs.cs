/*
 * Reports the path of a finished file write and whether the file came from a chunked download. The
 * extended variant adds a destination path and keeps the base Path unchanged.
 */
using System;

namespace GallaVia.Workspaces
{
    /// <summary>
    /// Provides information about the last completed file download
    /// </summary>
    public class FileWriteEventArgs : EventArgs
    {
        public string Path { get; set; }

        public bool IsChunked { get; set; }

        public FileWriteEventArgs(string i_Path, bool i_IsChunked)
        {
            Path = i_Path;
            IsChunked = i_IsChunked;
        }
    }

    /// <summary>
    /// Adds DestinationPath for handlers that need both the written path and its destination.
    /// </summary>
    public class FileWriteEventArgsEx : FileWriteEventArgs
    {
        public string DestinationPath { get; set; }

        public FileWriteEventArgsEx(string i_Path, string i_DestinationPath, bool i_IsChunked) : base(i_Path, i_IsChunked)
        {
            DestinationPath = i_DestinationPath;
        }
    }
}
