// Stand-in for ZetaLongPaths (ZlpFileInfo, ZlpDirectoryInfo), which NuGet does not serve: the
// members the product calls (012, 017), over System.IO. Attributes use the Win32 values of
// ZetaLongPaths.Native.FileAttributes, which System.IO.FileAttributes shares.
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32.SafeHandles;
using ZetaLongPaths.Exceptions;

namespace ZetaLongPaths
{
    public class ZlpFileInfo
    {
        private readonly string m_Path;

        public ZlpFileInfo(string path)
        {
            m_Path = path;
        }

        public string FullName
        {
            get { return m_Path; }
        }

        public string Name
        {
            get { return Path.GetFileName(m_Path); }
        }

        public bool Exists
        {
            get { return File.Exists(m_Path); }
        }

        public long Length
        {
            get { return new FileInfo(m_Path).Length; }
        }

        public ZlpDirectoryInfo Directory
        {
            get { return new ZlpDirectoryInfo(Path.GetDirectoryName(m_Path)); }
        }

        public Native.FileAttributes Attributes
        {
            get { return (Native.FileAttributes)File.GetAttributes(m_Path); }
            set { File.SetAttributes(m_Path, (System.IO.FileAttributes)value); }
        }

        public DateTime LastWriteTime
        {
            get { return File.GetLastWriteTime(m_Path); }
            set { File.SetLastWriteTime(m_Path, value); }
        }

        public DateTime LastWriteTimeUtc
        {
            get { return File.GetLastWriteTimeUtc(m_Path); }
            set { File.SetLastWriteTimeUtc(m_Path, value); }
        }

        public void Delete()
        {
            File.Delete(m_Path);
        }

        /// <summary>
        /// Opens the file and hands its handle to the caller, who owns it from then on.
        /// </summary>
        public SafeFileHandle CreateHandle(Native.CreationDisposition creationDisposition, Native.FileAccess fileAccess, Native.FileShare fileShare)
        {
            FileMode mode;
            switch (creationDisposition)
            {
                case Native.CreationDisposition.OpenExisting:
                    mode = FileMode.Open;
                    break;
                default:
                    throw ZlpErrors.Unsupported("creationDisposition", creationDisposition);
            }

            System.IO.FileAccess access = (fileAccess & Native.FileAccess.GenericRead) != 0 ? System.IO.FileAccess.Read : 0;
            if (access == 0)
                throw ZlpErrors.Unsupported("fileAccess", fileAccess);
            System.IO.FileShare share = (fileShare & Native.FileShare.Read) != 0 ? System.IO.FileShare.Read : System.IO.FileShare.None;

            var stream = new FileStream(m_Path, mode, access, share);
            // The handle outlives this stream: it must not be closed when the stream is collected.
            GC.SuppressFinalize(stream);
            // Mono's stream hands out a handle that doesn't own the file, so disposing it would
            // close nothing: the caller gets one that does, and the stream's own is left inert.
            var owned = new SafeFileHandle(stream.SafeFileHandle.DangerousGetHandle(), true);
            stream.SafeFileHandle.SetHandleAsInvalid();
            return owned;
        }

        public override string ToString()
        {
            return m_Path;
        }
    }

    public class ZlpDirectoryInfo
    {
        private readonly string m_Path;

        public ZlpDirectoryInfo(string path)
        {
            m_Path = path;
        }

        public string FullName
        {
            get { return m_Path; }
        }

        public Native.FileAttributes Attributes
        {
            get { return (Native.FileAttributes)File.GetAttributes(m_Path); }
            set { File.SetAttributes(m_Path, (System.IO.FileAttributes)value); }
        }

        public ZlpFileInfo[] GetFiles()
        {
            return System.IO.Directory.GetFiles(m_Path).Select(f => new ZlpFileInfo(f)).ToArray();
        }

        public ZlpFileInfo[] GetFiles(string searchPattern)
        {
            return System.IO.Directory.GetFiles(m_Path, searchPattern).Select(f => new ZlpFileInfo(f)).ToArray();
        }

        public ZlpDirectoryInfo[] GetDirectories()
        {
            return System.IO.Directory.GetDirectories(m_Path).Select(d => new ZlpDirectoryInfo(d)).ToArray();
        }

        public override string ToString()
        {
            return m_Path;
        }
    }
}
