namespace LeanManagedUtils
{
    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// A one-way, message-per-write channel between processes of one machine. The side that
    /// creates it (the constructor) reads; writers open it by name (Open) and Write whole
    /// messages. On Windows this is a Win32 mailslot (\\.\mailslot\name). Elsewhere mailslots do
    /// not exist: the reader binds a UDP socket on 127.0.0.1 (one datagram a message) and
    /// publishes its port in a file named after the mailslot in the temp folder, and a receive
    /// thread queues each datagram and sets ArrivalEvent(name).
    /// </summary>
    public class MailSlot : IDisposable
    {
        private const uint MAILSLOT_NO_MESSAGE = 0xFFFFFFFF;
        private const uint MAILSLOT_WAIT_FOREVER = 0xFFFFFFFF;
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint FILE_SHARE_READ = 0x1;
        private const uint OPEN_EXISTING = 3;
        private const int MAX_DATAGRAM = 0xFFFF;

        /// <summary>
        /// Lets writers below medium integrity (e.g. Office in protected view) write to it.
        /// </summary>
        private const string MAILSLOT_SDDL = "D:(A;;GRGW;;;WD)S:(ML;;NW;;;LW)";

        [StructLayout(LayoutKind.Sequential)]
        private struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public bool bInheritHandle;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "CreateMailslotW")]
        private static extern SafeFileHandle NativeCreateMailslot(string lpName, uint nMaxMessageSize, uint lReadTimeout, IntPtr lpSecurityAttributes);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GetMailslotInfo(SafeFileHandle hMailslot, out uint lpMaxMessageSize, out uint lpNextSize, out uint lpMessageCount, out uint lpReadTimeout);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "CreateFileW")]
        private static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ReadFile(SafeFileHandle hFile, byte[] lpBuffer, int nNumberOfBytesToRead, out int lpNumberOfBytesRead, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WriteFile(SafeFileHandle hFile, byte[] lpBuffer, int nNumberOfBytesToWrite, out int lpNumberOfBytesWritten, IntPtr lpOverlapped);

        private static readonly ConcurrentDictionary<string, EventWaitHandle> s_arrivalEvents =
            new ConcurrentDictionary<string, EventWaitHandle>(StringComparer.OrdinalIgnoreCase);

        private readonly bool m_skipSecurity;
        private readonly string m_name;
        private readonly bool m_isReader;
        private readonly object m_lock = new object();

        private SafeFileHandle m_handle;
        private Socket m_socket;
        private volatile bool m_receiveFailed;
        private ConcurrentQueue<byte[]> m_received = new ConcurrentQueue<byte[]>();

        /// <summary>
        /// Creates the mailslot for reading; throws when it can't be created.
        /// </summary>
        public MailSlot(bool skipSecurity, string name)
        {
            m_skipSecurity = skipSecurity;
            m_name = name;
            m_isReader = true;
            CreateMailslot();
        }

        private MailSlot(string name)
        {
            m_name = name;
        }

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// The event the receiving transport sets for each message it takes in, off Windows.
        /// One per mailslot name and process.
        /// </summary>
        public static EventWaitHandle ArrivalEvent(string name)
        {
            return s_arrivalEvents.GetOrAdd(name, n => new AutoResetEvent(false));
        }

        /// <summary>
        /// Opens an existing mailslot for writing; throws when no reader has created it.
        /// </summary>
        public static MailSlot Open(string name)
        {
            MailSlot mailslot = new MailSlot(name);
            if (IsWindows)
            {
                mailslot.m_handle = CreateFile(@"\\.\mailslot\" + name, GENERIC_WRITE, FILE_SHARE_READ, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
                if (mailslot.m_handle.IsInvalid)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            else
            {
                int port = int.Parse(File.ReadAllText(PortFile(name)).Trim());
                mailslot.m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                mailslot.m_socket.Connect(new IPEndPoint(IPAddress.Loopback, port));
            }
            mailslot.LastIOSucceeded = true;
            return mailslot;
        }

        public bool LastIOSucceeded { get; private set; }

        public bool IsReady
        {
            get { return IsWindows ? (m_handle != null && !m_handle.IsInvalid && !m_handle.IsClosed) : m_socket != null; }
        }

        public bool CanRead
        {
            get { return m_isReader; }
        }

        public bool IsEmpty
        {
            get
            {
                if (!IsWindows)
                {
                    return m_received.IsEmpty;
                }
                uint nextSize, count;
                return !QueryInfo(out nextSize, out count) || count == 0;
            }
        }

        /// <summary>
        /// Size in bytes of the next waiting message; 0 when none waits (or it is empty).
        /// </summary>
        public uint NextMessageSize
        {
            get
            {
                if (!IsWindows)
                {
                    byte[] next;
                    return m_received.TryPeek(out next) ? (uint)next.Length : 0;
                }
                uint nextSize, count;
                if (!QueryInfo(out nextSize, out count) || nextSize == MAILSLOT_NO_MESSAGE)
                {
                    return 0;
                }
                return nextSize;
            }
        }

        /// <summary>
        /// (Re)creates the reading end, dropping the old one.
        /// </summary>
        public void CreateMailslot()
        {
            lock (m_lock)
            {
                Close();
                LastIOSucceeded = false;
                if (IsWindows)
                {
                    CreateWindowsMailslot();
                }
                else
                {
                    CreateLoopbackMailslot();
                }
                LastIOSucceeded = true;
            }
        }

        /// <summary>
        /// Takes the next message; at most size bytes of it end up in the stream.
        /// </summary>
        public bool Read(int size, out MemoryStream stream)
        {
            stream = null;
            if (!IsWindows)
            {
                byte[] message;
                bool taken = m_received.TryDequeue(out message);
                LastIOSucceeded = taken && !m_receiveFailed;
                if (taken)
                {
                    stream = new MemoryStream(message, 0, Math.Min(size, message.Length));
                }
                return taken;
            }

            byte[] buffer = new byte[size];
            int read;
            LastIOSucceeded = ReadFile(m_handle, buffer, size, out read, IntPtr.Zero);
            if (LastIOSucceeded)
            {
                stream = new MemoryStream(buffer, 0, read);
            }
            return LastIOSucceeded;
        }

        /// <summary>
        /// Drops the next message unread.
        /// </summary>
        public void SkipMsg()
        {
            MemoryStream discarded;
            Read(Math.Max(1, (int)NextMessageSize), out discarded);
        }

        /// <summary>
        /// Sends one whole message; false when it could not be sent.
        /// </summary>
        public bool Write(byte[] message)
        {
            try
            {
                if (IsWindows)
                {
                    int written;
                    LastIOSucceeded = WriteFile(m_handle, message, message.Length, out written, IntPtr.Zero) && written == message.Length;
                }
                else
                {
                    LastIOSucceeded = m_socket.Send(message) == message.Length;
                }
            }
            catch (SocketException)
            {
                LastIOSucceeded = false;
            }
            catch (ObjectDisposedException)
            {
                LastIOSucceeded = false;
            }
            return LastIOSucceeded;
        }

        public void Dispose()
        {
            lock (m_lock)
            {
                Close();
            }
        }

        private bool QueryInfo(out uint nextSize, out uint count)
        {
            uint maxSize, timeout;
            nextSize = MAILSLOT_NO_MESSAGE;
            count = 0;
            if (!IsReady)
            {
                LastIOSucceeded = false;
                return false;
            }
            if (!GetMailslotInfo(m_handle, out maxSize, out nextSize, out count, out timeout))
            {
                LastIOSucceeded = false;
                return false;
            }
            return true;
        }

        private void CreateWindowsMailslot()
        {
            IntPtr securityDescriptor = IntPtr.Zero;
            IntPtr attributes = IntPtr.Zero;
            try
            {
                if (!m_skipSecurity)
                {
                    uint size;
                    if (!UACUtils.ConvertStringSecurityDescriptorToSecurityDescriptor(MAILSLOT_SDDL, 1, out securityDescriptor, out size))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                    SECURITY_ATTRIBUTES sa = new SECURITY_ATTRIBUTES { nLength = Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES)), lpSecurityDescriptor = securityDescriptor };
                    attributes = Marshal.AllocHGlobal(sa.nLength);
                    Marshal.StructureToPtr(sa, attributes, false);
                }
                m_handle = NativeCreateMailslot(@"\\.\mailslot\" + m_name, 0, 0, attributes);
                if (m_handle.IsInvalid)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            finally
            {
                if (attributes != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(attributes);
                }
                if (securityDescriptor != IntPtr.Zero)
                {
                    UACUtils.LocalFree(securityDescriptor);
                }
            }
        }

        private void CreateLoopbackMailslot()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.ReceiveBufferSize = 1 << 20;
            socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            string portFile = PortFile(m_name);
            Directory.CreateDirectory(Path.GetDirectoryName(portFile));
            File.WriteAllText(portFile, ((IPEndPoint)socket.LocalEndPoint).Port.ToString());
            m_socket = socket;
            m_receiveFailed = false;
            ConcurrentQueue<byte[]> queue = m_received;
            Thread receiver = new Thread(() => Receive(socket, queue)) { IsBackground = true, Name = "MailSlot " + m_name };
            receiver.Start();
        }

        private void Receive(Socket socket, ConcurrentQueue<byte[]> queue)
        {
            EventWaitHandle arrival = ArrivalEvent(m_name);
            byte[] buffer = new byte[MAX_DATAGRAM];
            try
            {
                while (true)
                {
                    int length = socket.Receive(buffer);
                    byte[] message = new byte[length];
                    Buffer.BlockCopy(buffer, 0, message, 0, length);
                    queue.Enqueue(message);
                    arrival.Set();
                }
            }
            catch (Exception)
            {
                // The socket broke or was closed: a reader still using it learns so from
                // LastIOSucceeded and is woken up to recreate it.
                if (socket == m_socket)
                {
                    m_receiveFailed = true;
                    LastIOSucceeded = false;
                    arrival.Set();
                }
            }
        }

        private void Close()
        {
            if (m_handle != null)
            {
                m_handle.Dispose();
                m_handle = null;
            }
            if (m_socket != null)
            {
                Socket socket = m_socket;
                m_socket = null;
                if (m_isReader)
                {
                    DeletePortFile(PortFile(m_name), ((IPEndPoint)socket.LocalEndPoint).Port);
                    m_received = new ConcurrentQueue<byte[]>();
                }
                socket.Close();
            }
        }

        private static void DeletePortFile(string portFile, int port)
        {
            try
            {
                if (File.Exists(portFile) && File.ReadAllText(portFile).Trim() == port.ToString())
                {
                    File.Delete(portFile);
                }
            }
            catch (IOException)
            {
            }
        }

        private static string PortFile(string name)
        {
            return Path.Combine(Path.GetTempPath(), "mailslot-" + Environment.UserName, name + ".port");
        }
    }
}
