// Stand-in for the NTFS alternate-data-stream library (namespace NTFS): only the members that
// DalmeDex.Engine.ContentModule.SyncId calls. On Linux each named stream of a file or folder is
// kept in the extended attribute "user.<name>" (getxattr/setxattr/removexattr/listxattr in libc),
// so it travels with the item on rename and move, as an NTFS stream does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace NTFS
{
    /// <summary>
    /// The named streams of one file or folder.
    /// </summary>
    public class AlternateStreams
    {
        internal const string AttributePrefix = "user.";

        private readonly string m_Path;

        public AlternateStreams(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            // Paths may come in Windows form and in another letter case (the engine keeps paths
            // lowered; MONO_IOMAP resolves them for managed IO); libc takes them as they are on disk.
            m_Path = Path.DirectorySeparatorChar == '/' ? OnDisk(path.Replace('\\', '/')) : path;
        }

        /// <summary>
        /// The path as spelled on disk: a component that does not exist as given is matched to an
        /// entry of its folder ignoring case.
        /// </summary>
        private static string OnDisk(string path)
        {
            if (!path.StartsWith("/") || ExactlyThere(path))
            {
                return path;
            }
            string current = "/";
            foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string next = Path.Combine(current, part);
                if (!ExactlyThere(next))
                {
                    try
                    {
                        foreach (string entry in Directory.GetFileSystemEntries(current))
                        {
                            if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
                            {
                                next = entry;
                                break;
                            }
                        }
                    }
                    catch (IOException) { }
                    catch (UnauthorizedAccessException) { }
                }
                current = next;
            }
            return current;
        }

        private static bool ExactlyThere(string path)
        {
            return Xattr.Exists(path);
        }

        public string FilePath
        {
            get { return m_Path; }
        }

        /// <summary>
        /// Index of the named stream, or -1 when the item has none by that name.
        /// </summary>
        public int IndexOf(string name)
        {
            List<string> names = Names();
            for (int i = 0; i < names.Count; i++)
            {
                if (string.Equals(names[i], name, StringComparison.Ordinal))
                {
                    return i;
                }
            }
            return -1;
        }

        public int Count
        {
            get { return Names().Count; }
        }

        /// <summary>
        /// Adds the stream; it is written to the item with its first content (an NTFS stream made
        /// and then written costs one change on disk here too).
        /// </summary>
        public AlternateStream Add(string name)
        {
            lock (s_Lock)
            {
                if (s_PendingRemovals.Remove(Key(name)))
                {
                    m_Emptied.Add(name);
                }
                m_Added.Add(name);
            }
            return this[name];
        }

        /// <summary>
        /// Removes the stream. The attribute goes a moment later unless the stream is added again
        /// at once (remove, add, write is one change on disk, as rewriting an NTFS stream is).
        /// </summary>
        public void Remove(string name)
        {
            lock (s_Lock)
            {
                m_Added.Remove(name);
                s_PendingRemovals[Key(name)] = DateTime.UtcNow;
                if (s_FlushTimer == null)
                {
                    s_FlushTimer = new System.Threading.Timer(FlushRemovals, null, 60, System.Threading.Timeout.Infinite);
                }
            }
        }

        public AlternateStream this[string name]
        {
            get
            {
                bool empty;
                lock (s_Lock)
                {
                    empty = m_Emptied.Contains(name) || s_PendingRemovals.ContainsKey(Key(name));
                }
                return new AlternateStream(m_Path, name, empty);
            }
        }

        private List<string> Names()
        {
            var result = new List<string>();
            foreach (string attribute in Xattr.List(m_Path))
            {
                if (attribute.StartsWith(AttributePrefix, StringComparison.Ordinal))
                {
                    result.Add(attribute.Substring(AttributePrefix.Length));
                }
            }
            lock (s_Lock)
            {
                result.RemoveAll(n => s_PendingRemovals.ContainsKey(Key(n)) && !m_Added.Contains(n));
                foreach (string added in m_Added)
                {
                    if (!result.Contains(added))
                    {
                        result.Add(added);
                    }
                }
            }
            return result;
        }

        private string Key(string name)
        {
            return m_Path + "\0" + name;
        }

        internal static void CancelRemoval(string path, string name)
        {
            lock (s_Lock)
            {
                s_PendingRemovals.Remove(path + "\0" + name);
            }
        }

        private static void FlushRemovals(object state)
        {
            List<string> due;
            lock (s_Lock)
            {
                due = s_PendingRemovals.Where(p => (DateTime.UtcNow - p.Value).TotalMilliseconds >= 50).Select(p => p.Key).ToList();
                foreach (string key in due)
                {
                    s_PendingRemovals.Remove(key);
                }
                // Runs again only while removals wait.
                if (s_PendingRemovals.Count > 0)
                {
                    s_FlushTimer.Change(60, System.Threading.Timeout.Infinite);
                }
                else
                {
                    s_FlushTimer.Dispose();
                    s_FlushTimer = null;
                }
            }
            foreach (string key in due)
            {
                int split = key.IndexOf("\0", StringComparison.Ordinal);
                try
                {
                    Xattr.Remove(key.Substring(0, split), AttributePrefix + key.Substring(split + 1));
                }
                catch (IOException)
                {
                    // The item is gone meanwhile.
                }
            }
        }

        private static readonly object s_Lock = new object();
        private static readonly Dictionary<string, DateTime> s_PendingRemovals = new Dictionary<string, DateTime>(StringComparer.Ordinal);
        private static System.Threading.Timer s_FlushTimer;
        private readonly HashSet<string> m_Added = new HashSet<string>(StringComparer.Ordinal);
        private readonly HashSet<string> m_Emptied = new HashSet<string>(StringComparer.Ordinal);
    }

    /// <summary>
    /// One named stream. Open gives a FileStream over a private copy of the stream's bytes; what is
    /// written to it is stored back in the attribute when the stream is closed.
    /// </summary>
    public class AlternateStream
    {
        private readonly string m_Path;
        private readonly string m_Name;
        private readonly bool m_Empty;

        internal AlternateStream(string path, string name, bool empty)
        {
            m_Path = path;
            m_Name = name;
            m_Empty = empty;
        }

        public string Name
        {
            get { return m_Name; }
        }

        public FileStream Open(FileMode mode, FileAccess access)
        {
            string attribute = AlternateStreams.AttributePrefix + m_Name;
            byte[] current = m_Empty ? null : Xattr.Get(m_Path, attribute);

            if (current == null && (mode == FileMode.Open || mode == FileMode.Truncate))
            {
                throw new FileNotFoundException(string.Format("No stream '{0}' on {1}", m_Name, m_Path), m_Path);
            }
            if (current != null && mode == FileMode.CreateNew)
            {
                throw new IOException(string.Format("Stream '{0}' already exists on {1}", m_Name, m_Path));
            }

            string copy = Path.GetTempFileName();
            bool keep = mode == FileMode.Open || mode == FileMode.OpenOrCreate || mode == FileMode.Append;
            File.WriteAllBytes(copy, (keep && current != null) ? current : new byte[0]);
            return new AttributeFileStream(copy, mode == FileMode.Append ? FileMode.Append : FileMode.Open, access,
                m_Path, attribute);
        }
    }

    /// <summary>
    /// A FileStream over a temporary copy; on close it writes the copy back to the attribute (when
    /// opened for writing) and deletes the copy.
    /// </summary>
    internal class AttributeFileStream : FileStream
    {
        private readonly string m_CopyPath;
        private readonly string m_TargetPath;
        private readonly string m_Attribute;
        private readonly bool m_Write;
        private bool m_Closed;

        internal AttributeFileStream(string copyPath, FileMode mode, FileAccess access, string targetPath, string attribute)
            : base(copyPath, mode, access, FileShare.Read)
        {
            m_CopyPath = copyPath;
            m_TargetPath = targetPath;
            m_Attribute = attribute;
            m_Write = (access & FileAccess.Write) != 0;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (m_Closed)
            {
                return;
            }
            m_Closed = true;
            try
            {
                if (m_Write)
                {
                    AlternateStreams.CancelRemoval(m_TargetPath, m_Attribute.Substring(AlternateStreams.AttributePrefix.Length));
                    Xattr.Set(m_TargetPath, m_Attribute, File.ReadAllBytes(m_CopyPath));
                    // The write is one change notice (inotify IN_ATTRIB); a short pause keeps it
                    // from merging with the notice of a change right after it (e.g. the write time
                    // set next), as on NTFS each of the two is reported.
                    System.Threading.Thread.Sleep(50);
                }
            }
            finally
            {
                try { File.Delete(m_CopyPath); } catch (IOException) { }
            }
        }
    }

    internal static class Xattr
    {
        private const int ENODATA = 61;
        private const int ENOTSUP = 95;
        private const int ERANGE = 34;

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr getxattr(byte[] path, byte[] name, byte[] value, UIntPtr size);

        [DllImport("libc", SetLastError = true)]
        private static extern int setxattr(byte[] path, byte[] name, byte[] value, UIntPtr size, int flags);

        [DllImport("libc", SetLastError = true)]
        private static extern int access(byte[] path, int mode);

        [DllImport("libc", SetLastError = true)]
        private static extern int removexattr(byte[] path, byte[] name);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr listxattr(byte[] path, byte[] list, UIntPtr size);

        /// <summary>
        /// True when the path exists exactly as spelled (no case folding).
        /// </summary>
        internal static bool Exists(string path)
        {
            return access(Z(path), 0) == 0;
        }

        private static byte[] Z(string s)
        {
            return Encoding.UTF8.GetBytes(s + "\0");
        }

        /// <summary>
        /// The attribute's bytes, or null when the item has no such attribute.
        /// </summary>
        internal static byte[] Get(string path, string name)
        {
            while (true)
            {
                long size = (long)getxattr(Z(path), Z(name), null, UIntPtr.Zero);
                if (size < 0)
                {
                    int errno = Marshal.GetLastWin32Error();
                    if (errno == ENODATA || errno == ENOTSUP)
                    {
                        return null;
                    }
                    throw Error(errno, "getxattr", path);
                }
                var buffer = new byte[size];
                long read = (long)getxattr(Z(path), Z(name), buffer, (UIntPtr)(ulong)buffer.Length);
                if (read < 0)
                {
                    int errno = Marshal.GetLastWin32Error();
                    if (errno == ERANGE)
                    {
                        continue; // grew meanwhile
                    }
                    if (errno == ENODATA)
                    {
                        return null;
                    }
                    throw Error(errno, "getxattr", path);
                }
                if (read == buffer.Length)
                {
                    return buffer;
                }
                var exact = new byte[read];
                Array.Copy(buffer, exact, read);
                return exact;
            }
        }

        internal static void Set(string path, string name, byte[] value)
        {
            if (setxattr(Z(path), Z(name), value, (UIntPtr)(ulong)value.Length, 0) != 0)
            {
                throw Error(Marshal.GetLastWin32Error(), "setxattr", path);
            }
        }

        internal static void Remove(string path, string name)
        {
            if (removexattr(Z(path), Z(name)) != 0)
            {
                int errno = Marshal.GetLastWin32Error();
                if (errno != ENODATA)
                {
                    throw Error(errno, "removexattr", path);
                }
            }
        }

        internal static List<string> List(string path)
        {
            var names = new List<string>();
            while (true)
            {
                long size = (long)listxattr(Z(path), null, UIntPtr.Zero);
                if (size < 0)
                {
                    int errno = Marshal.GetLastWin32Error();
                    if (errno == ENOTSUP)
                    {
                        return names;
                    }
                    throw Error(errno, "listxattr", path);
                }
                if (size == 0)
                {
                    return names;
                }
                var buffer = new byte[size];
                long read = (long)listxattr(Z(path), buffer, (UIntPtr)(ulong)buffer.Length);
                if (read < 0)
                {
                    int errno = Marshal.GetLastWin32Error();
                    if (errno == ERANGE)
                    {
                        continue;
                    }
                    throw Error(errno, "listxattr", path);
                }
                int start = 0;
                for (int i = 0; i < read; i++)
                {
                    if (buffer[i] == 0)
                    {
                        if (i > start)
                        {
                            names.Add(Encoding.UTF8.GetString(buffer, start, i - start));
                        }
                        start = i + 1;
                    }
                }
                return names;
            }
        }

        private static IOException Error(int errno, string call, string path)
        {
            const int ENOENT = 2;
            if (errno == ENOENT)
            {
                return new FileNotFoundException(string.Format("{0} failed: no such file {1}", call, path), path);
            }
            return new IOException(string.Format("{0} failed on {1} (errno {2})", call, path, errno));
        }
    }
}
